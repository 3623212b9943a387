/*
 * Plain data holders passed between the helpers and user controls: selectable items, key/value
 * pairs, a request URL, and paging state with a derived page count.
 */
namespace EvroTec.Util.Model
{
    /// <summary>
    /// 勾选项
    /// </summary>
    public class CheckItem
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public bool Checked { get; set; }

        public bool Disabled { get; set; }
    }

    /// <summary>
    /// 键值对
    /// </summary>
    public class KeyValue
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// 带类型的键值对，Type：1 选中，0 未选中
    /// </summary>
    public class KeyValueType
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public int Type { get; set; }
    }

    /// <summary>
    /// 值
    /// </summary>
    public class IdValue
    {
        public string Value { get; set; }
    }

    /// <summary>
    /// Http请求参数
    /// </summary>
    public class HttpParam
    {
        public string Url { get; set; }
    }

    /// <summary>
    /// 分页
    /// </summary>
    public class Pagination
    {
        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public int TotalCount { get; set; }

        /// <summary>
        /// 总页数，由TotalCount和PageSize得出；没有数据时为0
        /// </summary>
        public int TotalPage
        {
            // Ceiling division: TotalCount 235 with PageSize 10 gives (235 + 9) / 10 = 24. A
            // PageSize of 0 or less gives 0 instead of dividing by zero.
            get { return PageSize > 0 ? (TotalCount + PageSize - 1) / PageSize : 0; }
        }
    }
}
