namespace Us.Core.FrameWork
{
    /// <summary>
    /// Outcome of a call: result 0 on success, -1 otherwise, with a message and any data.
    /// </summary>
    public class APIResult
    {
        public int result;

        public string msg;

        public object data;
    }
}
