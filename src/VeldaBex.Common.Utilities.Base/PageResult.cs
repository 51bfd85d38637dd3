namespace VeldaBex.Common.Utilities.Base
{
    public class PageResult<T>
    {
    }
}
