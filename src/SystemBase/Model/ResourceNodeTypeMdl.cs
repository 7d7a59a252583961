/*
 * Holds one resource node type as plain data: id, sort number, code, name and resource path. Each
 * value sits in a private field behind a get/set property with no checks. The ints start at 0 and
 * the strings at null until set.
 */
namespace XF3.SystemBase.Model
{
	/// <summary>
	/// 实体类ResourceNodeTypeMdl 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class ResourceNodeTypeMdl
	{
		public ResourceNodeTypeMdl()
		{}
		#region Model
		private int _NodeTypeId;
		/// <summary>
		/// Sort order among node types. The class does no ordering itself.
		/// </summary>
		private int _SortId;
		private string _NodeTypeCode;
		private string _NodeTypeName;
		/// <summary>
		/// The resource path for this node type. It stays null when never set.
		/// </summary>
		private string _NodeTypeUrl;
		/// <summary>
		/// 节点类型ID
		/// </summary>
		public int NodeTypeId
		{
			set{ _NodeTypeId=value;}
			get{return _NodeTypeId;}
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
		/// 节点类型代码
		/// </summary>
		public string NodeTypeCode
		{
			set{ _NodeTypeCode=value;}
			get{return _NodeTypeCode;}
		}
		/// <summary>
		/// 节点类型名称
		/// </summary>
		public string NodeTypeName
		{
			set{ _NodeTypeName=value;}
			get{return _NodeTypeName;}
		}
		/// <summary>
		/// 节点类型对应的资源路径
		/// </summary>
		public string NodeTypeUrl
		{
			set{ _NodeTypeUrl=value;}
			get{return _NodeTypeUrl;}
		}
		#endregion Model

	}
}
