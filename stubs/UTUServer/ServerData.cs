// Part of the chat server stand-in (see ChatServer.cs): the people and departments of its data file.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;

namespace UTUServer
{
    public class ServerData
    {
        private readonly Dictionary<string, string> _passwords = new Dictionary<string, string>();

        public long ServerID { get; private set; }
        public List<DepartmentInfo> Departments { get; private set; }
        public List<PersonInfo> People { get; private set; }

        /// <summary>Reads UTUServer/@ServerID, its Department elements and their Person elements.</summary>
        public static ServerData Load(string path)
        {
            XElement root = XDocument.Load(path).Root;
            ServerData data = new ServerData { ServerID = Utlis.GetXAttributeValue(root, "ServerID", 0L) };
            data.Departments = new List<DepartmentInfo>();
            data.People = new List<PersonInfo>();
            foreach (XElement dept in root.Elements("Department"))
            {
                DepartmentInfo department = new DepartmentInfo
                {
                    Code = Utlis.GetXAttributeValue<string>(dept, "Code", null),
                    Name = Utlis.GetXAttributeValue<string>(dept, "Name", null),
                    SystemCode = Utlis.GetXAttributeValue(dept, "SystemCode", UTUCommonConfig.DefaultSystemID)
                };
                data.Departments.Add(department);
                foreach (XElement element in dept.Elements("Person"))
                {
                    PersonInfo person = new PersonInfo
                    {
                        UserCode = Utlis.GetXAttributeValue<string>(element, "UserCode", null),
                        UserName = Utlis.GetXAttributeValue<string>(element, "UserName", null),
                        SystemCode = department.SystemCode,
                        Dept = department.Name,
                        DeptCode = department.Code
                    };
                    person.UserId = UserIDInfo.CreateUserID(person.UserCode, person.SystemCode);
                    data.People.Add(person);
                    data._passwords[person.UserId] = Utlis.GetXAttributeValue(element, "Password", string.Empty);
                }
            }
            return data;
        }

        /// <summary>The person with this user ID, whatever its letter case and client type; null when there is none.</summary>
        public PersonInfo FindPerson(string userID)
        {
            return People.FirstOrDefault(person => UserIDInfo.UserIDIsEquals(person.UserId, userID));
        }

        public bool CheckPassword(PersonInfo person, string password)
        {
            return _passwords[person.UserId] == (password ?? string.Empty);
        }
    }
}
