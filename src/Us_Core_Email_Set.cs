/*
 * Plain SMTP settings; the tests deliver mail with sslport as the plain port and send nothing when
 * isenable is false.
 */
namespace Us.Core.FrameWork.Utils
{
    /// <summary>
    /// SMTP configuration handed to UsEmailTools.SetConfig.
    /// </summary>
    public class Us_Core_Email_Set
    {
        public bool isenable;

        public string smtp;

        public bool isssl;

        public int sslport;

        public string fromemail;

        public string frompwd;

        public string fromname;
    }
}
