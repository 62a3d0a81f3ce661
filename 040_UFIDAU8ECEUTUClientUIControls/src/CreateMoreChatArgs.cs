/*
 * Event data holding a list of user strings and an IsShowChooseForm flag that starts true.
 */
using System;

using System.Collections.Generic;





namespace UFIDA.U8.ECE.UTU.Client.UI.Controls

{
    public class CreateMoreChatArgs : EventArgs

    {

        public List<string> User { get; set; }



        public bool IsShowChooseForm = true;

    }

}
