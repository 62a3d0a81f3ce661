/*
 * Wraps a lazily built rapid passive client engine used to log on to the UTU server, send and
 * query serialized contracts, and cope with reconnection. The Engine property builds the engine on
 * first use and wires its interruption, rebuild and relogon events to private handlers. Those
 * handlers record timestamps and forward to subscribers held in the private delegate fields.
 * ResetEngine unhooks the old engine, closes it on a worker thread and carries the system token to
 * a fresh one. UTUInitialize resets, then logs on, retrying under new user IDs while the server
 * asks. GetServerInfo uses a separate static engine and reads the server information out of its
 * logon failure cause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using ESBasic;
using ESBasic.Loggers;
using ESFramework;
using ESFramework.Passive;
using ESPlus;
using ESPlus.Application.Basic;
using ESPlus.Application.Basic.Passive;
using ESPlus.Application.CustomizeInfo;
using ESPlus.Application.CustomizeInfo.Passive;
using ESPlus.Application.FileTransfering.Passive;
using ESPlus.Rapid;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.UTUSystemMessage;

namespace UFIDA.U8.ECE.UTU.Common.Client
{
    public abstract class ClientEngineBase
    {
        private class UTUClientEngineLog : IAgileLogger
        {
            bool IAgileLogger.Enabled
            {
                set
                {
                }
            }

            void IAgileLogger.Log(Exception ee, string location, ErrorLevel level)
            {
            }

            void IAgileLogger.Log(string errorType, string msg, string location, ErrorLevel level)
            {
            }

            void IAgileLogger.LogSimple(Exception ee, string location, ErrorLevel level)
            {
            }

            void IAgileLogger.LogWithTime(string msg)
            {
            }
        }

        /// <summary>
        /// Read only when an engine is built: values under 30 become 30. A change after that does
        /// not reach the current engine until ResetEngine builds a new one.
        /// </summary>
        public int HeartBeatSpanInSecs { get; set; }

        /// <summary>
        /// Fallback port for GetUTUServerIPInfo, and the value DefaultPort takes when given a
        /// number outside 0 to 65535.
        /// </summary>
        private const int UTUDefaultPort = 11521;

        private RapidPassiveEngine _engine;
        /// <summary>
        /// Static, so a port set through DefaultPort or GetIPAddress on one instance applies to
        /// every instance.
        /// </summary>
        private static int _defaultPort = 11521;

        private static readonly IAgileLogger ClientLogger = null;
        /// <summary>
        /// Separate engine used only by GetServerInfo; it is shared by all instances and
        /// ResetEngine never replaces it.
        /// </summary>
        private static readonly ESPlus.Rapid.RapidPassiveEngine ServerAPIEngine = new ESPlus.Rapid.RapidPassiveEngine();

        /// <summary>
        /// Backing delegates for the public events. The event accessors update them with
        /// compare-and-swap, and the engine handlers invoke them.
        /// </summary>
        private CbGeneric ConnectionInterruptedPri;
        private CbGeneric ConnectionRebuildStartPri;
        private CbGeneric<LogonResponse> RelogonCompletedPri;

        /// <summary>
        /// Builds the engine on first access and again after ResetEngine clears _engine. Because
        /// every public member goes through here, even reading Connected or CurrentUserID creates
        /// an engine. Timeouts are clamped to at least 30 seconds (10 gives 30, 60 stays 60). The
        /// global user ID and message length limits are set anew each time an engine is built.
        /// </summary>
        private RapidPassiveEngine Engine
        {
            get
            {
                if (_engine == null)
                {
                    _engine = new RapidPassiveEngine();
                    _engine.Logger = ClientLogger;
                    _engine.ConnectionInterrupted += Engine_ConnectionInterrupted;
                    _engine.ConnectionRebuildStart += Engine_ConnectionRebuildStart;
                    _engine.RelogonCompleted += Engine_RelogonCompleted;
                    _engine.HeartBeatSpanInSecs = Math.Max(this.HeartBeatSpanInSecs, 30);
                    _engine.WaitResponseTimeoutInSecs = Math.Max(this.WaitResponseTimeoutInSecs, 30);
                    UTUCommonConfig.SetMaxUserIDLength();
                    GlobalUtil.SetMaxLengthOfMessage(UTUCommonConfig.MaxLengthOfMessage);
                }

                return _engine;
            }
        }

        /// <summary>
        /// Start time of the latest reconnection attempt; with EndRelogonCompleted it measures how
        /// long the last rebuild took.
        /// </summary>
        private DateTime BeginRebuildStart;
        private void Engine_ConnectionRebuildStart()
        {
            BeginRebuildStart = DateTime.Now;
            if (this.ConnectionRebuildStartPri != null)
            {
                this.ConnectionRebuildStartPri();
            }
        }

        private DateTime EndRelogonCompleted;
        private void Engine_RelogonCompleted(LogonResponse obj)
        {
            EndRelogonCompleted = DateTime.Now;
            if (this.RelogonCompletedPri != null)
            {
                this.RelogonCompletedPri(obj);
            }
        }

        /// <summary>
        /// Compares how long the connection lasted after the last relogon with how long that
        /// relogon took. Example: rebuild starts at t=0 s and relogon completes at t=20 s, a 20 s
        /// span; an interruption at t=25 s is 5 s after relogon, which is shorter, so the engine is
        /// replaced. Before any rebuild both fields are DateTime.MinValue, the span is zero and no
        /// reset happens.
        /// </summary>
        private void Engine_ConnectionInterrupted()
        {
            TimeSpan INT_RebuildStartTimeSpan = EndRelogonCompleted - BeginRebuildStart;
            TimeSpan RelogonCompletedToInterrupt = DateTime.Now - EndRelogonCompleted;

            // The reset runs before subscribers are notified, so their handlers already see the
            // new engine.
            if (RelogonCompletedToInterrupt < INT_RebuildStartTimeSpan)
            {
                Utlis.WriteLog("登录完成到自动下线时间<自动登录间隔时间 因此重置客户端引擎", LogLevelEnum.Info);
                ResetEngine();
            }

            if (ConnectionInterruptedPri != null)
            {
                ConnectionInterruptedPri();
            }
        }

        /// <summary>
        /// Reading this.Engine first creates an engine if none exists. The handlers are removed
        /// before closing so events from the old engine no longer reach this instance. Close runs
        /// on a worker item, so a slow close does not block the caller.
        /// </summary>
        private void ResetEngine()
        {
            RapidPassiveEngine oldEngine = this.Engine;
            string oldSystemToken = oldEngine.SystemToken;
            oldEngine.ConnectionInterrupted -= Engine_ConnectionInterrupted;
            oldEngine.ConnectionRebuildStart -= Engine_ConnectionRebuildStart;
            oldEngine.RelogonCompleted -= Engine_RelogonCompleted;

            // The anonymous method captures oldEngine, so the worker closes that engine even after
            // _engine has been cleared.
            Utlis.QueueUserWorkItem(
                        delegate
                        {
                            if (oldEngine != null)
                            {
                                try
                                {
                                    oldEngine.Close();
                                }
                                catch (Exception ex)
                                {
                                    Utlis.WriteLog("通过线程关闭Engine出错", ex, true);
                                }
                                oldEngine = null;
                            }
                        });


            // Clearing the field makes the next Engine access build and wire a new engine, which
            // then receives the saved system token.
            _engine = null;

            //此处赋值，ConnectionRebuildStart能使用
            this.Engine.SystemToken = oldSystemToken;
        }

        private ICustomizeOutter CustomizeOutter
        {
            get
            {
                return this.Engine.CustomizeOutter;
            }
        }

        public string CurrentUserID
        {
            get
            {
                return this.Engine.CurrentUserID;
            }
        }

        public int WaitResponseTimeoutInSecs { get; set; }

        public IFileOutter FileOutter
        {
            get
            {
                return this.Engine.FileOutter;
            }
        }

        public IBasicOutter BasicOutter
        {
            get
            {
                return this.Engine.BasicOutter;
            }
        }

        public bool Connected
        {
            get
            {
                return this.Engine.Connected;
            }
        }

        public string SystemToken
        {
            get
            {
                return this.Engine.SystemToken;
            }

            set
            {
                this.Engine.SystemToken = value;
            }
        }

        /// <summary>
        /// 在客户端和UTU之间的socket连接断开 (即客户端认为和UTU之间的连接中断，但与服务器上其它组件可能还有联系)
        /// </summary>
        public event CbGeneric ConnectionInterrupted
        {
            // Lock-free add: combines the new handler with a snapshot and publishes it with
            // CompareExchange. If another thread changed the field in between, it retries, so
            // concurrent subscriptions are not lost.
            add
            {
                CbGeneric handler;
                CbGeneric cache = this.ConnectionInterruptedPri;
                do
                {
                    handler = cache;
                    CbGeneric comparand = (CbGeneric)Delegate.Combine(handler, value);

                    cache = System.Threading.Interlocked.CompareExchange(
                        ref this.ConnectionInterruptedPri, comparand, handler);
                }
                while (cache != handler);
            }

            // Mirror of add, using Delegate.Remove; removing a handler that is not subscribed
            // leaves the list unchanged.
            remove
            {
                CbGeneric handler;
                CbGeneric cache = this.ConnectionInterruptedPri;
                do
                {
                    handler = cache;
                    CbGeneric comparand = (CbGeneric)Delegate.Remove(handler, value);
                    cache = System.Threading.Interlocked.CompareExchange(
                        ref this.ConnectionInterruptedPri, comparand, handler);
                }
                while (cache != handler);
            }

        }

        /// <summary>
        /// Uses the same compare-and-swap pattern as ConnectionInterrupted; raised from
        /// Engine_ConnectionRebuildStart after BeginRebuildStart is stamped.
        /// </summary>
        public event CbGeneric ConnectionRebuildStart
        {
            add
            {
                CbGeneric handler;
                CbGeneric cache = this.ConnectionRebuildStartPri;
                do
                {
                    handler = cache;
                    CbGeneric comparand = (CbGeneric)Delegate.Combine(handler, value);

                    cache = System.Threading.Interlocked.CompareExchange(
                        ref this.ConnectionRebuildStartPri, comparand, handler);
                }
                while (cache != handler);
            }

            remove
            {
                CbGeneric handler;
                CbGeneric cache = this.ConnectionRebuildStartPri;
                do
                {
                    handler = cache;
                    CbGeneric comparand = (CbGeneric)Delegate.Remove(handler, value);
                    cache = System.Threading.Interlocked.CompareExchange(
                        ref this.ConnectionRebuildStartPri, comparand, handler);
                }
                while (cache != handler);
            }
        }

        /// <summary>
        /// Same pattern again; subscribers receive the LogonResponse of the automatic relogon after
        /// EndRelogonCompleted is stamped.
        /// </summary>
        public event CbGeneric<LogonResponse> RelogonCompleted
        {
            add
            {
                CbGeneric<LogonResponse> handler;
                CbGeneric<LogonResponse> cache = this.RelogonCompletedPri;
                do
                {
                    handler = cache;
                    CbGeneric<LogonResponse> comparand = (CbGeneric<LogonResponse>)Delegate.Combine(handler, value);

                    cache = System.Threading.Interlocked.CompareExchange(
                        ref this.RelogonCompletedPri, comparand, handler);
                }
                while (cache != handler);
            }

            remove
            {
                CbGeneric<LogonResponse> handler;
                CbGeneric<LogonResponse> cache = this.RelogonCompletedPri;
                do
                {
                    handler = cache;
                    CbGeneric<LogonResponse> comparand = (CbGeneric<LogonResponse>)Delegate.Remove(handler, value);
                    cache = System.Threading.Interlocked.CompareExchange(
                        ref this.RelogonCompletedPri, comparand, handler);
                }
                while (cache != handler);
            }
        }

        /// <summary>
        /// 用户设置的默认端口，当无法从登录token中解析出来时，则采用此端口
        /// </summary>
        public int DefaultPort
        {
            // Out-of-range values such as -1 or 70000 fall back to 11521 rather than throwing.
            set
            {
                if (value < 0 || value > 65535)
                {
                    _defaultPort = UTUDefaultPort;
                }
                else
                {
                    _defaultPort = value;
                }
            }
            get
            {
                return _defaultPort;
            }
        }

        /// <summary>
        /// Does nothing when no engine has been built. Otherwise it logs a failing close instead of
        /// throwing, then ResetEngine installs a new engine holding the same system token, so the
        /// instance stays usable afterwards.
        /// </summary>
        public void Close()
        {
            if (_engine != null)
            {
                try
                {
                    _engine.Close();
                }
                catch (Exception ee)
                {
                    Utlis.WriteLog("关闭客户端Engine时出错", ee, true);
                }

                this.ResetEngine();
            }

        }

        /// <summary>
        /// Parses the token as XML and takes the first root child whose local name is
        /// AppServerName, ignoring XML namespaces. It returns that element's Name attribute, or an
        /// empty string when the attribute is absent or the document has no root.
        /// </summary>
        public static string GetServerByU8Token(string u8Token)
        {
            Utlis.WriteLog("开始解析Token中德服务器地址", LogLevelEnum.Info);
            XDocument document = XDocument.Parse(u8Token);
            if (document.Root != null)
            {
                XElement appServerNameElement =
                    document.Root.Elements().Where(element => element.Name.LocalName == "AppServerName").First();

                string retValue = string.Empty;

                if (appServerNameElement != null &&
                    appServerNameElement.Attribute(XName.Get("Name")) != null)
                {
                    XAttribute attribute = appServerNameElement.Attribute(XName.Get("Name"));
                    if (attribute != null) retValue = attribute.Value;
                    Utlis.WriteLog("从Token中解析出来的UTU的登录服务地址：" + retValue, LogLevelEnum.Info);
                }
                else
                {
                    Utlis.WriteLog("没有从Token中解析出正确的服务器地址", LogLevelEnum.Info);
                }

                return retValue;
            }

            return string.Empty;
        }

        /// <summary>
        /// Hands host parsing and resolution to Utlis.GetIPAddressInfo, with 11521 as the default
        /// port.
        /// </summary>
        public static UTUContractTuple<string, int> GetUTUServerIPInfo(string hostName)
        {
            return Utlis.GetIPAddressInfo(hostName, UTUDefaultPort);
        }

        /// <summary>
        /// Writes the resolved port into the static DefaultPort, which changes later logons on
        /// every instance. Returns empty when resolution gives null.
        /// </summary>
        public string GetIPAddress(string hostName)
        {
            UTUContractTuple<string, int> ipAddressInfo = GetUTUServerIPInfo(hostName);
            if (ipAddressInfo != null)
            {
                DefaultPort = ipAddressInfo.Item2;
                return ipAddressInfo.Item1;
            }

            return string.Empty;
        }

        public string UTUServerIPAddress
        {
            get
            {
                return this.Engine.ServerAddress != null ? this.Engine.ServerAddress.IPAddress : string.Empty;
            }
        }

        /// <summary>
        /// Returns false while disconnected. When no channel exists yet, it starts an asynchronous
        /// P2P connection and still returns false, so a later call can return true.
        /// </summary>
        public bool IsP2PChannelExist(string destUserID)
        {
            if (!this.Engine.Connected)
            {
                return false;
            }
            bool exist = Engine.P2PController.IsP2PChannelExist(destUserID);
            if (!exist)
            {
                Engine.P2PController.P2PConnectAsyn(destUserID);
            }
            return exist;
        }


        /// <summary>
        /// Returns immediately: serialization and sending are queued to a worker item, so the
        /// caller does not wait on either.
        /// </summary>
        public void Send(int messageType, ContractBase contract, params string[] targetUserIDs)
        {
            Utlis.QueueUserWorkItem(
                delegate
                {
                    this.SendThread(messageType, contract, targetUserIDs);
                });
        }

        /// <summary>
        /// A null contract sends a null payload whose length counts as 0. Payloads up to
        /// UTUCommonConfig.MaxLengthOfMessage go out as one message; for a target user they use a
        /// P2P channel when one exists and pass through the server otherwise. Larger payloads go
        /// through SendBlob on a further worker item.
        /// </summary>
        private void SendThread(int messageType, ContractBase contract, params string[] targetUserIDs)
        {
            byte[] info = null;
            if (contract != null)
            {
                info = contract.Serialize();
            }

            long sendLength = 0;
            if (info != null)
            {
                sendLength = info.LongLength;
            }

            // With no target IDs the payload is addressed to the server itself (null destination);
            // otherwise each ID gets its own copy.
            int count = targetUserIDs == null ? 0 : targetUserIDs.Length;
            if (count == 0)
            {
                if (sendLength <= UTUCommonConfig.MaxLengthOfMessage)
                {
                    this.CustomizeOutter.Send(messageType, info);
                }
                else
                {
                    Utlis.QueueUserWorkItem(
                        delegate
                        {
                            this.CustomizeOutter.SendBlob(null, messageType, info, 1024);
                        });
                }
            }
            else if (targetUserIDs != null)
            {
                // Empty or null IDs are skipped, and each remaining ID is converted with
                // Utlis.ConvertUserID before sending.
                foreach (string user in targetUserIDs)
                {
                    if (string.IsNullOrEmpty(user))
                    {
                        continue;
                    }
                    if (sendLength <= UTUCommonConfig.MaxLengthOfMessage)
                    {
                        this.CustomizeOutter.SendByP2PChannel(Utlis.ConvertUserID(user), messageType, info, ActionTypeOnNoP2PChannel.TransferByServer, false, ActionTypeOnChannelIsBusy.Continue);
                    }
                    else
                    {
                        Utlis.QueueUserWorkItem(
                            delegate
                            {
                                this.CustomizeOutter.SendBlob(Utlis.ConvertUserID(user), messageType, info, 1024);
                            });
                    }
                }
            }

        }

        /// <summary>
        /// Returns at once; BeginInvoke runs SendBlobThread asynchronously, so the blob always goes
        /// to the server whatever its size.
        /// </summary>
        public void SendBlobToServer(int messageType, byte[] info)
        {
            CbGeneric<int, byte[]> action = this.SendBlobThread;
            action.BeginInvoke(messageType, info, null, null);
        }

        private void SendBlobThread(int messageType, byte[] info)
        {
            this.CustomizeOutter.SendBlob(null, messageType, info, 1024);
        }

        /// <summary>
        /// 内网环境使用这个函数，此函数直接将消息发往服务器，不再采取P2P的途径传送
        /// </summary>
        public void SendByServer(int messageType, UFIDA.U8.ECE.UTU.Common.Contracts.ContractBase contract, params string[] targetUserIDs)
        {
            // Unlike Send, this runs on the caller's thread, has no size check and always routes
            // per-user messages through the server.
            byte[] info = null;
            if (contract != null)
            {
                info = contract.Serialize();
            }

            int count = targetUserIDs == null ? 0 : targetUserIDs.Length;
            if (count == 0)
            {
                this.CustomizeOutter.Send(messageType, info);
            }
            else if (targetUserIDs != null)
            {

                foreach (string user in targetUserIDs)
                {
                    if (string.IsNullOrEmpty(user))
                    {
                        continue;
                    }
                    CustomizeOutter.TransferByServer(Utlis.ConvertUserID(user), messageType, info);
                }
            }

        }

        /// <summary>
        /// Blocks until the server replies. A null or empty reply gives default(T), which is null
        /// for these reference contract types.
        /// </summary>
        public T Query<T>(int messageType, ContractBase contract) where T : ContractBase, new()
        {
            byte[] info = null;
            if (contract != null)
            {
                info = contract.Serialize();
            }

            byte[] bin = this.CustomizeOutter.Query(messageType, info);
            if (bin != null && bin.Length > 0)
            {
                return ContractBase.GetInstance<T>(bin);
            }

            return default(T);
        }

        /// <summary>
        /// Same request as Query&lt;T&gt;, but the reply bytes are discarded; the call still waits
        /// for them.
        /// </summary>
        public void Query(int messageType, ContractBase contract)
        {
            byte[] info = null;
            if (contract != null)
            {
                info = contract.Serialize();
            }

            this.CustomizeOutter.Query(messageType, info);
        }

        /// <summary>
        /// Fills in the local machine name when the token lacks one, then stores the token's Base64
        /// form as the engine's system token, which ResetEngine carries across engines. A null
        /// token sets the system token to an empty string.
        /// </summary>
        public void SetLoginToken(LoginToken loginToken)
        {
            if (loginToken != null && string.IsNullOrEmpty(loginToken.MachineName))
            {
                loginToken.MachineName = Environment.MachineName;
            }
            this.SystemToken = loginToken == null ? string.Empty : loginToken.SerializeToString();
        }


        /// <summary>
        /// Resets the engine and logs on. On failure with a cause, the cause is read as a
        /// serialized LoginReturnInfoContract that may ask for a relogin.
        /// </summary>
        public virtual LoginReturnInfoContract UTUInitialize(string userID, string logonPassword, string serverIP, ICustomizeHandler customizeHandler)
        {
            this.ResetEngine();

            LogonResponse logonResponse = this.Engine.Initialize(Utlis.CreateUserID(userID), logonPassword, serverIP, this.DefaultPort, customizeHandler);
            LoginReturnInfoContract returnInfo = new LoginReturnInfoContract();
            if (logonResponse.LogonResult != LogonResult.Succeed &&
                !string.IsNullOrEmpty(logonResponse.FailureCause))
            {
                returnInfo = ContractBase.GetInstanceFromString<LoginReturnInfoContract>(logonResponse.FailureCause);

                int userIDNumber = 0;
                // Each pass resets the engine and logs on again under NewUserID. The loop ends on
                // a logon with no failure cause, or when the returned action is neither relogin
                // kind. After the sixth retry that still asks, the action is forced to None so the
                // loop stops.
                while (returnInfo.UTUClientLoginAction == UTUClientLoginActionEnum.Relogin
                       || returnInfo.UTUClientLoginAction == UTUClientLoginActionEnum.ReloginAndReplaceOldUserID)
                {
                    this.ResetEngine();

                    // Only in the replace case, the stored token's OriginalUserID is rewritten to
                    // the new ID before the next logon.
                    if (!string.IsNullOrEmpty(SystemToken) && returnInfo.UTUClientLoginAction == UTUClientLoginActionEnum.ReloginAndReplaceOldUserID)
                    {
                        LoginToken token = ContractBase.GetInstanceFromString<LoginToken>(SystemToken);
                        token.OriginalUserID = returnInfo.NewUserID;
                        this.SetLoginToken(token);
                    }

                    logonResponse = this.Engine.Initialize(Utlis.CreateUserID(returnInfo.NewUserID), logonPassword,
                                                           serverIP, this.DefaultPort, customizeHandler);
                    // An empty failure cause counts as success and resets the returned contract to
                    // a fresh one.
                    if (string.IsNullOrEmpty(logonResponse.FailureCause))
                    {
                        returnInfo = new LoginReturnInfoContract();
                        break;
                    }

                    returnInfo =
                        ContractBase.GetInstanceFromString<LoginReturnInfoContract>(logonResponse.FailureCause);

                    userIDNumber++;

                    if (userIDNumber > 5)
                    {
                        returnInfo.UTUClientLoginAction = UTUClientLoginActionEnum.None;
                    }
                }
            }

            // Re-reads the failure cause so the returned contract describes the final logon
            // attempt. A failure with an empty cause keeps the contract built earlier.
            if (!string.IsNullOrEmpty(logonResponse.FailureCause))
            {
                returnInfo = ContractBase.GetInstanceFromString<LoginReturnInfoContract>(logonResponse.FailureCause);
            }

            // LoginResult always reflects the last logon's result, whichever path was taken.
            returnInfo.LoginResult = (logonResponse.LogonResult == LogonResult.Succeed) ? LoginResultEnum.Succeed : LoginResultEnum.Failed;

            return returnInfo;
        }

        /// <summary>
        /// Logs on to the static API engine with a GetServerInfo token under the user asuser. The
        /// information is expected in the failure cause of a failed logon, so a successful logon or
        /// an empty cause gives null.
        /// </summary>
        public UTUServerInfoContract GetServerInfo(string serverIP, int port)
        {
            Utlis.WriteLog("开始获取服务器信息", LogLevelEnum.Info);
            UTUCommonConfig.SetMaxUserIDLength();
            GlobalUtil.SetMaxLengthOfMessage(UTUCommonConfig.MaxLengthOfMessage);

            LoginToken token = new LoginToken();
            token.ActionType = LoginActinTypeEnum.GetServerInfo;
            token.OriginalUserID = "asuser";
            ServerAPIEngine.SystemToken = token.SerializeToString();

            // The limits are set before this logon because this path does not go through the
            // Engine property that normally sets them.
            LogonResponse logonResponse = ServerAPIEngine.Initialize(UTUCommonConfig.GetAPIUserID("asuser"), "asuser", serverIP, port, null);

            if (logonResponse.LogonResult == LogonResult.Failed && !string.IsNullOrEmpty(logonResponse.FailureCause))
            {
                try
                {
                    Utlis.WriteLog("尝试对返回信息进反序列化", LogLevelEnum.Info);
                    UTUServerInfoContract serverInfo =
                        ContractBase.GetInstanceFromString<UTUServerInfoContract>(logonResponse.FailureCause);
                    // A contract with no positive ServerID and an unset (MinValue) ServerTime
                    // counts as empty and yields null. Deserialization errors are logged and also
                    // give null.
                    if (serverInfo != null && serverInfo.ServerID <= 0 && serverInfo.ServerTime == DateTime.MinValue)
                    {
                        return null;
                    }
                    return serverInfo;
                }
                catch (Exception ex)
                {
                    Utlis.WriteLog("获取服务器信息出错", ex, true);
                    return null;
                }
            }
            else
            {
                Utlis.WriteLog("没有正确的获取到服务器信息", LogLevelEnum.Info);
                return null;
            }
        }
    }
}
