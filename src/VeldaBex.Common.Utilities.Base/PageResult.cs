/*
 * Generic holder for a List of T items plus a separate int TotalCount.
 */
namespace VeldaBex.Common.Utilities.Base
{
    public class PageResult<T>
    {
        public List<T> Items { get; set; }
        public int TotalCount { get; set; }
    }
}
