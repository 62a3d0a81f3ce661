/*
 * Holds the arguments of one incoming message and registers message handlers by reflection.
 * MsgProcessHelper loads an assembly and keeps the types derived from T that carry
 * CustomHandlerAttribute. It creates an instance for each attribute and stores it in a dictionary
 * keyed by message type.
 */
using System.IO;
using UFIDA.U8.ECE.UTU.Common.Serializer;
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using ESBasic;
using System.Reflection;
using UFIDA.U8.ECE.UTU.Common.Contracts;

namespace UFIDA.U8.ECE.UTU.Common.MessageProcess
{
    #region 参数
    //参数
    public class MsgArgus
    {
        public UserIDInfo UserIDInfo
        {
            // Parsed from OriginalSourceID on first read and cached, so a later change to
            // OriginalSourceID is ignored; a null parse result is retried on each read.
            get { return _userIDInfo ?? (_userIDInfo = UserIDInfo.Parse(OriginalSourceID, "", "PC")); }
        }

        public int MessageType { get; set; }
        public SourceTypeEnum SourceType { get; set; }

        public string SourceID
        {
            // Falls back to the raw OriginalSourceID when no user ID info could be parsed.
            get 
            {
                //提取U8用户ID
                if (UserIDInfo != null)
                {
                    return UserIDInfo.GetUserID();
                }
                return OriginalSourceID;
            }
        }
        public string OriginalSourceID { get; set; }
        public byte[] Info { get; set; }
        public ContractBase ReturnInfo { get; set; }
        /// <summary>
        /// 是否离线消息
        /// </summary>
        public bool IsOffineMessage { get; set; }

        UserIDInfo _userIDInfo;
    }
    #endregion

    #region 消息注册

    public static class MsgProcessHelper
    {
        /// <summary>
        /// 处理插件文件
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="dllFileName"></param>
        public static void RegisterHandlerFromFile<T>(Dictionary<int, UTUContractTuple<Type, T>> dict, string dllFileName )
        {
            // A missing file is only logged and skipped; no exception reaches the caller.
            if(!System.IO.File.Exists(dllFileName))
            {
                Utlis.WriteLog("UTU消息处理DLL文件:"+dllFileName, LogLevelEnum.Info);
                return;
            }

            Assembly asm = Assembly.LoadFile( dllFileName);
            RegisterHandlerFromAssembly(dict, asm);
        }
        public static void RegisterHandlerFromAssembly<T>(Dictionary<int, UTUContractTuple<Type, T>> dict, Assembly asm)
        {
            Type[] allTypes = asm.GetTypes();

            Type baseType = typeof(T);

            // Pairs each type derived from T with its CustomHandlerAttribute instances; a type
            // without the attribute yields an empty array and registers nothing.
            var loadedTypes = from b in allTypes
                              where b.IsSubclassOf(baseType)
                              select new UTUContractTuple<Type, object[]>(b, b.GetCustomAttributes(typeof(CustomHandlerAttribute), true));

            foreach (var msg in loadedTypes)
            {

                #region 被标记的所有特性
                foreach (CustomHandlerAttribute item in msg.Item2)
                {
                    try
                    {
                        // A repeated message type is logged with the old class and then replaced,
                        // so the last type registered for it wins.
                        if (dict.ContainsKey(item.MessageType))
                        {
                            Utlis.WriteLog(string.Format("重复注册消息类型:{0} 旧处理类:{1}", item.MessageType, dict[item.MessageType].Item1.FullName), LogLevelEnum.Info);
                            // Each attribute creates its own instance, so a class marked for two
                            // types is registered as two separate objects.
                            dict[item.MessageType] = new UTUContractTuple<Type, T>(msg.Item1, (T)asm.CreateInstance(msg.Item1.FullName));
                        }
                        else
                        {
                            dict.Add(item.MessageType, new UTUContractTuple<Type, T>(msg.Item1, (T)asm.CreateInstance(msg.Item1.FullName)));
                        }

                    }
                    catch (Exception ex)
                    {
                        // A failure creating or casting one handler is logged, and the loop goes
                        // on with the remaining attributes.
                        Utlis.WriteLog("注册消息类型失败", LogLevelEnum.Info);
                        Utlis.WriteLog(ex, true);
                    }
                }
                #endregion
            }
        }
    }
    #endregion
}
