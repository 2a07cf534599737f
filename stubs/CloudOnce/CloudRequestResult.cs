// Stand-in for CloudOnce's CloudRequestResult<T>: only named in src/CloudOnce signatures; no cloud is reached.
namespace CloudOnce
{
    public class CloudRequestResult<T>
    {
    }
}
