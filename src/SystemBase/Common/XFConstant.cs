/*
 * Shared string and number constants used across the system: placeholder text, the default
 * operator, user-type codes, column and key names, and module codes. WebPageBase compares session
 * values against several of these when it checks access.
 */
using System;

namespace XF3.SystemBase.Common
{
	public class XFConstant
	{
        /// <summary>
        /// WebPageBase starts its chnlCode with this placeholder until a page sets a real channel.
        /// </summary>
        public const string NULL_STR = "N/A";
		public const string DEFAULT_OPERATOR = "SYS";
        public const string CODE_NORMAL = "NORMAL";
		public const int PAGE_SIZE=10;
        public const string STATUS_CODE_COLUMN_NM = "StatusCode";
        public const string METADATA_ID_COLUMN_NM = "MetaDataID";

        #region User Type 
        /// <summary>
        /// A user with this type code passes every page and privilege check in WebPageBase.
        /// </summary>
        public const string USER_TYPE_ADMIN = "XFADMIN";
        public const string USER_TYPE_NORMAL = "XFNORMALUSER";
        public const string USER_TYPE_LIMITED = "XFLIMITEDUSER";
        #endregion

        public const string OPERATION_USER = "opUserName";
        public const string OPERATION_DATE = "opDate";

        /// <summary>
        /// Any logged-in user may open pages of this module, even without it in their module list.
        /// </summary>
        public const string MODULE_HOME = "XFHOME";
        public const string MODULE_CONF = "XFCONFIG";
        public const string LANGUAGE_KEY = "XF_LANGUAGE";

		public XFConstant()
		{

		}

	}
}
