/*
 * Plain data for one application module: id, code, name, icon, start page, privilege lists,
 * status, description and sort order. Each value sits in a private field behind a get/set property
 * with no checks. WebSessionState keys its module lookup by ModuleCode. WebPageBase splits
 * UserPrivilegeList on semicolons to test single privileges. A static helper turns a module into
 * its code.
 */
namespace XF3.SystemWebComponent.Model
{
	/// <summary>
	/// 实体类AppModuleMdl 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class AppModuleMdl
	{
		public AppModuleMdl()
		{}
		#region Model
		private int _ModuleId;
		/// <summary>
		/// Key of WebSessionState's module lookup, so each user should hold one module per code.
		/// </summary>
		private string _ModuleCode;
		private string _ModuleName;
		private string _LogoFileName;
		private string _StartPageUrl;
		private string _PrivilegeList;
		/// <summary>
		/// Semicolon-separated codes that this user holds. CheckPrivilege matches whole entries
		/// only.
		/// </summary>
		private string _UserPrivilegeList;
		private string _StatusCode;
		private string _ModuleDesc;
		private int _SortId;
		/// <summary>
		/// 模块ID
		/// </summary>
		public int ModuleId
		{
			set{ _ModuleId=value;}
			get{return _ModuleId;}
		}
		/// <summary>
		/// 模块代号
		/// </summary>
		public string ModuleCode
		{
			set{ _ModuleCode=value;}
			get{return _ModuleCode;}
		}
		/// <summary>
		/// 模块名称
		/// </summary>
		public string ModuleName
		{
			set{ _ModuleName=value;}
			get{return _ModuleName;}
		}
		/// <summary>
		/// 模块图标文件名
		/// </summary>
		public string LogoFileName
		{
			set{ _LogoFileName=value;}
			get{return _LogoFileName;}
		}
		/// <summary>
		/// 模块开始的页面地址
		/// </summary>
		public string StartPageUrl
		{
			set{ _StartPageUrl=value;}
			get{return _StartPageUrl;}
		}
		/// <summary>
		/// 包含的权限列表
		/// </summary>
		public string PrivilegeList
		{
			set{ _PrivilegeList=value;}
			get{return _PrivilegeList;}
		}
		/// <summary>
		/// 使用者的权限表
		/// </summary>
		public string UserPrivilegeList
		{
			set{ _UserPrivilegeList=value;}
			get{return _UserPrivilegeList;}
		}
		/// <summary>
		/// 状态码
		/// </summary>
		public string StatusCode
		{
			set{ _StatusCode=value;}
			get{return _StatusCode;}
		}
		/// <summary>
		/// 模块描述
		/// </summary>
		public string ModuleDesc
		{
			set{ _ModuleDesc=value;}
			get{return _ModuleDesc;}
		}
		/// <summary>
		/// 排序号
		/// </summary>
		public int SortId
		{
			set{ _SortId=value;}
			get{return _SortId;}
		}
        /// <summary>
        /// Fits Converter&lt;AppModuleMdl,string&gt;, so List.ConvertAll can turn modules into
        /// their codes. A null argument throws.
        /// </summary>
        public static string ModuleToStringConverter(AppModuleMdl mdl)
        {
            return mdl.ModuleCode;
        }
		#endregion Model

	}
}
