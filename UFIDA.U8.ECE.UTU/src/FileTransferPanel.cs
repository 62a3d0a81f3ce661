using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESPlus.Application.FileTransfering.Passive;
using ESPlus.FileTransceiver;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.FileTransferControl;

namespace UFIDA.U8.ECE.UTU.Client.UI
{
    /// <summary>
    /// The file transfers of one chat, a FileTransferItem each with its progress: files sent to
    /// the person and files they offer, which are saved (to a chosen path or the default folder)
    /// or declined; either side can cancel. The chat window shows it beside the chat and writes
    /// the end of each transfer into the history.
    /// </summary>
    public class FileTransferPanel : FlowLayoutPanel
    {
        private readonly IFileOutter _files;
        private readonly string _destUserID;
        private readonly Timer _speed = new Timer { Interval = 1000 };

        public FileTransferPanel(UTUClient engine, string destUserID)
        {
            _files = engine.FileOutter;
            _destUserID = destUserID;
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
            _speed.Tick += (sender, e) => Items.ForEach(item => item.CheckZeroSpeed());
            _files.FileTransProgress += Files_FileTransProgress;
            _files.FileTransCompleted += Files_FileTransCompleted;
            _files.FileTransDisruptted += Files_FileTransDisruptted;
            Disposed += (sender, e) =>
            {
                _speed.Dispose();
                _files.FileTransProgress -= Files_FileTransProgress;
                _files.FileTransCompleted -= Files_FileTransCompleted;
                _files.FileTransDisruptted -= Files_FileTransDisruptted;
            };
        }

        /// <summary>A file was sent or received whole.</summary>
        public event Action<TransferingProject> Completed;

        /// <summary>A transfer ended unfinished; the text tells how.</summary>
        public event Action<string> Stopped;

        private List<FileTransferItem> Items
        {
            get { return Controls.OfType<FileTransferItem>().ToList(); }
        }

        /// <summary>Offers the file to the person; it goes once they accept.</summary>
        public void Send(string filePath)
        {
            Add(_files.BeginSendFile(_destUserID, filePath));
        }

        /// <summary>A transfer shown: one sent, or one the person offers.</summary>
        public void Add(TransferingProject project)
        {
            FileTransferItem item = new FileTransferItem { Name = project.ProjectID };
            item.Initialize(project);
            item.BeginSaving += (sender, savePath) =>
            {
                if (!string.IsNullOrEmpty(savePath))
                {
                    _files.BeginReceiveFile(project.ProjectID, savePath);
                    sender.set_Recive_State();
                }
            };
            item.FileCanceled += (sender, projectID, isSend) => _files.CancelTransfering(projectID);
            Controls.Add(item);
            _speed.Start();
        }

        private void Files_FileTransProgress(TransferingProject project)
        {
            OnItem(project, item => item.SetProgress(project.TotalSize, project.TransmittedSize));
        }

        private void Files_FileTransCompleted(TransferingProject project)
        {
            OnItem(project, item =>
            {
                Remove(item);
                if (Completed != null)
                {
                    Completed(project);
                }
            });
        }

        private void Files_FileTransDisruptted(TransferingProject project, bool byOtherSide)
        {
            // Not under way yet and ended by the receiver: declined.
            string text = !project.IsTransfering && project.IsSender == byOtherSide ? "{0}拒绝接收文件“{1}”。" : "{0}取消了文件“{1}”的传输。";
            OnItem(project, item =>
            {
                Remove(item);
                if (Stopped != null)
                {
                    Stopped(string.Format(text, byOtherSide ? "对方" : "您", project.ProjectName));
                }
            });
        }

        /// <summary>The engine's events come on its threads: the item of this chat's transfer, on the window's thread.</summary>
        private void OnItem(TransferingProject project, Action<FileTransferItem> action)
        {
            BeginInvoke(new Action(() =>
            {
                FileTransferItem item = Controls[project.ProjectID] as FileTransferItem;
                if (item != null)
                {
                    action(item);
                }
            }));
        }

        private void Remove(FileTransferItem item)
        {
            Controls.Remove(item);
            item.Dispose();
            if (Items.Count == 0)
            {
                _speed.Stop();
            }
        }
    }
}
