/*
 * Describes one contact group by ID and name, plus a string list Users that starts null.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    public class ContactGroupInfo
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public List<string> Users { get; set; }         
    }
}
