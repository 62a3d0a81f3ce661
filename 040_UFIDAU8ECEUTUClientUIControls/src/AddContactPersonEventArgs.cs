/*
 * Event data pairing document text with persons to add as contacts; Contacts starts empty, so
 * handlers can add to it without a null check.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
namespace UFIDA.U8.ECE.UTU.Client.UI.Controls {
public class AddContactPersonEventArgs : EventArgs {
 public string DocText { get; set; }
 public List<PersonInfo> Contacts = new List<PersonInfo>();
}}
