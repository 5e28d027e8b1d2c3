namespace Us.Core.FrameWork.Utils
{
    /// <summary>
    /// One message for UsEmailTools.UsEmailSend: ";"-separated addresses, subject and HTML body.
    /// </summary>
    public class Us_Core_Email_Send
    {
        public string toemail;

        public string subject;

        public string info;
    }
}
