namespace UFIDA.U8.ECE.UTU.Client.UI.Base { }
