/*
 * Holds the details of a named file entry: setup and issue times, Rely, description, product and
 * version, with the name going to the NamedData base. Both time setters reformat any parseable
 * date string, and the other properties keep values as given.
 */
namespace UFIDA.SolroVan.UserControls
{
    public class FileData : NamedData
    {
        private const string DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        #region Props
        private string _setupTime;
        /// <summary>
        /// The value is stored already formatted, so the getter returns the normalized text rather
        /// than the raw input.
        /// </summary>
        public string SetupTime
        {
            get { return _setupTime; }
            set { _setupTime = FormatDateTime(value); }
        }
        private string _issueTime;
        public string IssueTime
        {
            get { return _issueTime; }
            set { _issueTime = FormatDateTime(value); }
        }
        private string rely;
        public string Rely
        {
            get { return rely; }
            set { rely = value; }
        }
        private string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        private string product;
        public string Product
        {
            get { return product; }
            set { product = value; }
        }
        private string version;
        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        #endregion
        #region ctor
        public FileData(string name)
            : base(name)
        {
        }
        #endregion
        #region Private
        /// <summary>
        /// Parses with DateTime.TryParse under the current culture, so "2/3/2020 4:05 PM" under
        /// en-US becomes "2020-02-03 16:05:00".
        /// </summary>
        private string FormatDateTime(string dateTimeStr)
        {
            System.DateTime dt;
			if (System.DateTime.TryParse(dateTimeStr, out dt))
			{
				string data = dt.ToString(DATETIME_FORMAT);
				return data;
			}
			else
				return dateTimeStr;
        }
        #endregion

    }
}
