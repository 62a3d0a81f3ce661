/*
 * Base behaviour for a portal scenario. A scenario entity holds the views, message queue and
 * subscriptions, and editor parts are registered in a synchronized table keyed by part ID.
 * PublishMessage first shows or hides views by sending or posting custom window messages to the
 * container control. It then raises a broker event and finally hands the message to the entity
 * unless FilterMessage rejects it. The context menu is built once from the action bar picked by
 * whether the scenario belongs to the current user, and Dispose tears down the entity, container
 * link and editor table.
 */
#region

using System;
using System.Collections;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using UFIDA.U8.Portal.Common.Communication;
using UFIDA.U8.Portal.EventBroker;
using UFIDA.U8.Portal.Framework;
using UFIDA.U8.Portal.Framework.Actions;
using UFIDA.U8.Portal.Framework.Internals;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Scenario.Common.Entities;
using UFIDA.U8.Portal.Scenario.Common.Helpers;
using Action = UFIDA.U8.Portal.Framework.Actions.Action;

#endregion

namespace UFIDA.U8.Portal.Scenario.Runtime
{
    public class WorkScenario : IScenario
    {
        /// <summary>
        /// Custom window message IDs handled by the container; wParam carries viewID.GetHashCode()
        /// rather than the string, so the receiver has to match views by that hash.
        /// </summary>
        private const uint WM_TODO_SETSCENARIOVIEWSTATUS = 1591;
        private const uint WM_TODO_HIDE_SETSCENARIOVIEWSTATUS = 1592;

        private IScenarioContainer m_ScenarioContainer;
        private ScenarioEntity m_ScenarioEntity = new ScenarioEntity();
        private UFIDATagPage m_tagPage;
        protected MenuCommandCollection contextMenu;
        /// <summary>
        /// Keyed by editor part ID with the IEditorPart as value; Dispose clears it and then sets
        /// it to null.
        /// </summary>
        private Hashtable m_EditorParts = Hashtable.Synchronized(new Hashtable());
        private bool m_FirstLayout=true;
        private bool atDesignTime;
        private string m_menuID=string.Empty;

        protected WorkScenario()
        {
            // Registration happens at construction; the matching UnregisterScenario call is in
            // Dispose.
            EventInspector.RegisterScenario(this, this);
        }

        public ScenarioEntity ScenarioEntity
        {
            get { return m_ScenarioEntity; }
            set
            {
                m_ScenarioEntity = value;
            }
        }

        /// <summary>
        /// Delegates to the current entity, so assigning a new ScenarioEntity also swaps the view
        /// list.
        /// </summary>
        public IList Views
        {
            get { return ScenarioEntity.Views; }
            set
            {
                ScenarioEntity.Views = value;
            }
        }

        protected Hashtable EditorParts
        {
            get { return m_EditorParts; }
        }

        #region IScenario Members

        /// <summary>
        /// Casts the part to AbstractPart and its Site to Site, binds this scenario as both owner
        /// and message exchanger, and empties the part's subscription list. All this wiring runs
        /// before the duplicate check, so a part whose ID is already registered is still rewired
        /// but not stored again.
        /// </summary>
        public void RegisterEditor(IEditorPart part)
        {
            ((part as AbstractPart).Scenario) = this;
            ((part as AbstractPart).MessageExchanger) = this;
            ((part as AbstractPart).SubscribingList as ArrayList).Clear();
            ((part.Site as Site).Advisor) = ScenarioMiner.PortalAdvisor;
            ((part.Site as Site).MainFrame) = ScenarioMiner.PortalAdvisor.MainFrame;
            // After Dispose the table is null, so a part is wired up but never stored.
            if (null != EditorParts)
            {
                // The first part registered under an ID is kept; later ones with the same ID do
                // not replace it.
                if(EditorParts.ContainsKey(part.Id)) return;
                EditorParts.Add(part.Id, part);
            }
        }

        /// <summary>
        /// Linear, case-sensitive scan that returns the first match or null. Every entry in Views
        /// must be a ViewPart because of the foreach cast.
        /// </summary>
        public virtual IViewPart GetViewPart(string viewId)
        {
            foreach(ViewPart vp in Views)
            {
                if (vp.Id.Equals(viewId))
                {
                    return vp;
                }            
            }
            return null;
        }

        public virtual IEditorPart GetEditorPart(string editorId)
        {
            // The Hashtable indexer returns null for an unknown ID, and so does the as-cast for a
            // non-editor value.
            return EditorParts[editorId] as IEditorPart;
        }

        public string ID
        {
            get { return ScenarioEntity.ID; }
        }

        public string Name
        {
            get
            {
                return ScenarioEntity.Name;
            }
            set
            {
                ScenarioEntity.Name = value;
            }
        }

        public bool FirstLayout
        {
            get { return m_FirstLayout; }
            set { m_FirstLayout = value; }
        }

        public IScenarioContainer ScenarioContainer
        {
            get { return m_ScenarioContainer; }
            set { m_ScenarioContainer = value; }
        }

        public UFIDATagPage TagPage
        {
            get { return m_tagPage; }
            set { m_tagPage = value; }
        }

        public string MenuID
        {
            get { return m_menuID; }
            set { m_menuID = value; }
        }

        public ScenarioType ScenarioType
        {
            get { return ScenarioEntity.Type; }
        }

        /// <summary>
        /// Copies the scenario's own commands into mcc starting at position 1, keeping their order;
        /// for example, two commands land at indexes 1 and 2, after whatever sits at index 0.
        /// </summary>
        public virtual bool FilterContextMenu(MenuCommandCollection mcc)
        {
            int index = 1;
            foreach (MenuCommand mc in ContextMenu)
            {
                mcc.Insert(index++, mc);
            }

            // The commands are still inserted for this menu ID; only the return value differs.
            if (MenuID == "AT14")
            {
                return false;
            }

            return true;
        }

        public virtual MenuCommandCollection ContextMenu
        {
            get {
                // Built once and cached, so later changes to the action bar are not reflected
                // until contextMenu is reset.
                if (null == contextMenu)
                {
                    contextMenu = new MenuCommandCollection();
                    // For these two scenario IDs the empty collection is already cached, so every
                    // later call also returns it empty.
                    if (ScenarioEntity.ID == "EF9D8A45-D5A3-4f18-A1F5-6464C9767C10" ||
                        ScenarioEntity.ID == "941190B5-74D4-4387-9F35-6F371A634247")
                        return contextMenu;
                    // The holder (private or public) decides which action bar supplies the menu
                    // entries.
                    IActionBarAdvisor actionBar = ScenarioManager.Instance.GetActionBarAdvisor(
                        GetScenarioHolder());
                    if (null != actionBar)
                    {
                        MenuCommand mb;

                        foreach (Action def in actionBar.Actions.Values)
                        {
                            mb = new MenuCommand();
                            mb.Text = def.Text;
                            mb.Image = def.Image;
                            mb.Visible = def.IsVisible;
                            mb.Enabled = def.IsEnabled;
                            mb.Checked = def.IsChecked;
                            // Every command routes to the shared ScenarioManager click handler,
                            // which can find the source Action through Tag.
                            mb.Click +=new EventHandler(ScenarioManager.Instance.cmd_Click);
                            mb.Tag = def;
                        
                            contextMenu.Add(mb);
                        }
                    
                    }

                }

                return contextMenu; 
            }
        }

        /// <summary>
        /// Case-insensitive comparison of the entity's owner with the logged-in user; for example,
        /// "Demo" and "demo" match and give PrivateHolder.
        /// </summary>
        internal ScenarioHolder GetScenarioHolder()
        {
            if (ScenarioEntity.UserId.ToLower() == ScenarioMiner.UserID.ToLower())
            {
                return ScenarioHolder.PrivateHolder;
            }
            return ScenarioHolder.PublicHolder;
        }

        public bool AtDesignTime
        {
            get { return atDesignTime; }
            set { atDesignTime = value; }
        }


        public virtual void ShowView(string viewID)
        {
            if (ScenarioContainer == null)
                return;
            // IndexOf must be greater than 0, so a keyword only counts when it starts after the
            // first character; "Audit1" is posted, while "MyAudit" is sent.
            if (viewID.IndexOf("Audit")  > 0 || viewID.IndexOf("Search") > 0 || viewID.IndexOf("CustomerView") > 0)
            {
                // SendMessage blocks until the container has handled the message, whereas
                // PostMessage only queues it and returns.
                NativeMethods.SendMessage((ScenarioContainer as Control).Handle, WM_TODO_SETSCENARIOVIEWSTATUS, viewID.GetHashCode(), 0);
            }
            else
            {
                NativeMethods.PostMessage((ScenarioContainer as Control).Handle, WM_TODO_SETSCENARIOVIEWSTATUS, viewID.GetHashCode(), 0);
            }

          
          
        }

        public virtual void HideView(string viewID)
        {
            if (ScenarioContainer == null)
                return;
            // Hiding is always queued with PostMessage, so the view may still be visible when this
            // returns.
            NativeMethods.PostMessage((ScenarioContainer as Control).Handle, WM_TODO_HIDE_SETSCENARIOVIEWSTATUS, viewID.GetHashCode(), 0);
            
        }

        #endregion

        #region IMessageExchanger Members

        public Queue MessageQueue
        {
            get
            {
                return ScenarioEntity.MessageQueue;
            }
            set
            {
                ScenarioEntity.MessageQueue = value;
            }
        }

        public SubscribingDirectory SubscribingDirectory
        {
            get
            {
                return ScenarioEntity.SubscribingDirectory;
            }
            set
            {
                ScenarioEntity.SubscribingDirectory = value;
            }
        }
        #endregion

        [EventPublication("topic://U8/Portal/CommonMessage")]
        public event EventHandler<DataEventArgs<IMessage>> ReceivePortalComonMessage;


        /// <summary>
        /// The steps run in a fixed order: show or hide views, open views tied to the selection
        /// context, raise ReceivePortalComonMessage, then forward to the entity. Exceptions from
        /// the context step and the event handlers are traced and swallowed. The result is true
        /// when the filter rejects the message; otherwise it is the entity's own result.
        /// </summary>
        public bool PublishMessage(IMessage message)
        {
            if (WannaShowOrHideView(message))
            {
                ShowOrHideView(message);
            }
            if (null != message.Selection)
            {
                try
                {
                    string context = message.Selection.Context;
                    // Only two or four parts are used. "a:M1" gives menu "M1" with empty parents,
                    // and "a:M1:S:P" gives menu "M1", super parent "S" and parent "P".
                    string[] tokens = context.Split(':');
                    if (tokens.Length == 2 || tokens.Length == 4)
                    {

                        string menuid = tokens[1];                        
                        string supperParentMenuID =string.Empty;
                        if (tokens.Length == 4)
                        {
                            supperParentMenuID = tokens[2];                            
                        }
                        string parentMenuID = string.Empty;
                        if (tokens.Length == 4)
                        {
                            parentMenuID = tokens[3];                            
                        }

                        // The key joins the parts with underscores, e.g. "M1___Save" for the
                        // two-part case or "M1_S_P_Save" for the four-part one with type "Save".
                        System.Collections.ObjectModel.Collection<string> viewIDs = ScenarioHelper.MessageRelatedViews[menuid + "_" + supperParentMenuID + "_" + parentMenuID + "_" + message.Type] as System.Collections.ObjectModel.Collection<string>;
                        if (viewIDs != null)
                        {
                            foreach (string viewId in viewIDs)
                            {
                                ShowView(viewId);
                            }
                            // The stored message only changes when related views were found, so
                            // GetMessage can return an earlier message.
                            this.message = message;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Both the message XML and the exception text are traced, and processing
                    // continues with the event and forwarding.
                    DBG.DbgTrace("WorkScenario.PublishMessage:{0},{1}", message.ToXml(),ex.Message);
                }
            }

            DBG.DbgTrace("in WorkScenario.PublishMessage(IMessage): Message.Type: {0}, Message XML: {1}", message.Type, message.ToXml());

            // Subscribers attached through the event broker topic receive every message, including
            // ones FilterMessage later rejects.
            if (null !=ReceivePortalComonMessage)
            {
                try
                {
                    ReceivePortalComonMessage(this, new DataEventArgs<IMessage>(message));
                }
                catch (Exception ex)
                {
                    DBG.DbgTrace(ex.Message.ToString());
                }
            }
            // A rejected message counts as handled: the method returns true without calling the
            // entity.
            if (!FilterMessage(message))
            {
                return true;
            }
            return ScenarioEntity.PublishMessage(message);
        }

        /// <summary>
        /// The default accepts everything; derived scenarios override this to stop messages from
        /// reaching the entity.
        /// </summary>
        protected virtual bool FilterMessage(IMessage message)
        {
            return true;
        }

        /// <summary>
        /// Applies the show or hide decision to each view ID in the selection, skipping null IDs.
        /// </summary>
        private void ShowOrHideView(IMessage message)
        {
            foreach (string viewID in ExtractViewID(message))
            {
                if (viewID != null)
                {
                    if (WannaShowView(message))
                    {
                        ShowView(viewID);
                    }
                    else if (WannaHideView(message))
                    {
                        HideView(viewID);
                    }
                }
            }
        }

        private bool WannaShowOrHideView(IMessage message)
        {
            return WannaShowView(message) || WannaHideView(message);
        }

        private bool WannaShowView(IMessage message)
        {
            // Case-insensitive, so "ShowView" and "SHOWVIEW" both match.
            if (message.Type.ToLower().Equals("showview"))
            {
                return true;
            }

            return false;
        }

        private bool WannaHideView(IMessage message)
        {
            if (message.Type.ToLower().Equals("hideview"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Collects the viewID of each selection entry whose typeName is "ViewPart"; entries
        /// without a viewID are skipped, and each entry must be an IDictionary.
        /// </summary>
        private IList ExtractViewID(IMessage message)
        {
            IList viewIDList = ArrayList.Synchronized(new ArrayList());
            foreach (IDictionary dict in (object[])message.Selection.ToArray())
            {
                if (dict["typeName"] != null && dict["typeName"].Equals("ViewPart"))
                {
                    if (dict["viewID"] != null)
                    {
                        viewIDList.Add(dict["viewID"]);
                    }
                }
            }

            return viewIDList;
        }

        /// <summary>
        /// The default opens nothing and returns null; derived scenarios supply the real editor
        /// handling.
        /// </summary>
        public virtual IEditorPart OpenEditor(string editorId, object input)
        {
            return null;
        }

        public virtual IEditorPart OpenEditor(string editorId, object input, string menuID,bool fromUserClick)
        {
            return null;
        }

        public virtual void ShowScenario(IMainFrameAdvisor portalAdvisor, string menuID)
        {
        }

        public virtual Hashtable GetViewParts()
        {
            return null;
        }

        public virtual object DoAction(ScenarioParameter para)
        {
            return null;
        }
        /// <summary>
        /// Records on the tab page which menu opened it and whether a user click caused it.
        /// </summary>
        protected void setSomethingForTabPage(UFIDATagPage tabPage, string menuID, bool fromUserClick)
        {
            tabPage.MenuID = menuID;
            tabPage.FromUserClick = fromUserClick;
        }
        protected void selectTabPage(UFIDATagPage tabPage)
        {
            // Selected is only assigned when it is not already set.
            if (!tabPage.Selected)
            {
                tabPage.Selected = true;
            }
        }

        /// <summary>
        /// Last message whose selection context matched related views in PublishMessage; read
        /// through GetMessage.
        /// </summary>
        private IMessage message;
        public IMessage GetMessage()
        {
            return message;
        }



        public object Tag
        {
            get;
            set;
        }

        /// <summary>
        /// Expects ScenarioContainer to be set, since it is dereferenced before any null check;
        /// afterwards the entity, container, tag page and editor table are all null.
        /// </summary>
        public virtual void Dispose()
        {
            EventInspector.UnregisterScenario(this, this);
            ScenarioContainer.Scenario = null;
            ScenarioContainer = null;
            if (ScenarioEntity != null)
            {
                // The entity is disposed before its view list is cleared and detached.
                ScenarioEntity.Dispose();
                ScenarioEntity.Views.Clear();
                ScenarioEntity.Views = null;
                ScenarioEntity = null;
            }
            m_tagPage = null;
            m_EditorParts.Clear();
            m_EditorParts = null;
            
        }

        /// <summary>
        /// Always reports false, and assignments are ignored unless a derived class overrides the
        /// property.
        /// </summary>
        public virtual bool IsHaveToolStrip
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
    }
}
