/*
 * Sends HTML email over SMTP using the settings stored by SetConfig, so SetConfig must be called
 * before UsEmailSend. UsEmailSend reads those settings, builds a UTF-8 message addressed to each
 * recipient in a semicolon-separated list, and reports the outcome as an APIResult.
 */
using System;
using System.Text;
using System.Net;
using Us.Core.FrameWork.Utils;
using System.Net.Mail;

namespace Us.Core.Ext.EMail
{
    public class UsEmailTools
    {

        /// <summary>
        /// Shared between SetConfig and UsEmailSend and read again on every send.
        /// </summary>
        public Us_Core_Email_Set USet;


        public UsEmailTools() { 
        
    
        }

        /// <summary>
        /// Replaces the stored settings with the argument as given, even when it is null.
        /// </summary>
        public void SetConfig(FrameWork.Utils.Us_Core_Email_Set _USet)
        {

            if(_USet != null)
            {
            
            
            }



         USet = _USet;

        }

        /// <summary>
        /// Returns result 0 on success and -1 when sending is disabled or Send throws. Errors
        /// raised while building the message, such as a malformed address, are not caught here.
        /// </summary>
        public Us.Core.FrameWork.APIResult UsEmailSend(Us.Core.FrameWork.Utils.Us_Core_Email_Send SendInfo)
        {


            Us.Core.FrameWork.APIResult r = new Us.Core.FrameWork.APIResult();


            // A disabled configuration returns before any SMTP client is created.
            if (USet.isenable==false)
             {
                r.result = -1;
                r.msg = "邮件发送功能为开启，无法进行发送；";
                return r;
            }

          
         

         using System.Net.Mail.SmtpClient SmtpServer = new System.Net.Mail.SmtpClient(USet.smtp);

            SmtpServer.EnableSsl  = USet.isssl;
            // Timeout is in milliseconds, so 5000 allows five seconds for the blocking Send.
            SmtpServer.Timeout = 5000;
            SmtpServer.UseDefaultCredentials = false;
            //端口号 
            SmtpServer.Port = USet.sslport;
            //发送发
            //获得身份验证  System.Net.NetworkCredential 验证服务器上的客户端。
            SmtpServer.Credentials = new System.Net.NetworkCredential(USet.fromemail, USet.frompwd);


            //指定发送方的邮箱地址。一个MailAddress 对象包含一个名称和一个地址。
            System.Net.Mail.MailAddress From = new System.Net.Mail.MailAddress(USet.fromemail.Trim(), USet.fromname, System.Text.Encoding.UTF8);

            //创建一个message，一个邮件对象包含发送邮件所需的全部内容。
            using System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();

            //让message获取需要发送的Email地址
            message.From = From;
            string[] allto = SendInfo.toemail.Split(";".ToCharArray());
            for (int i = 0; i < allto.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(allto[i]))
                {
                    continue;
                }
                message.To.Add(allto[i]);
            }

                

            
            //记录邮箱的未经处理主题          获取或设置电子邮件的主题行
            message.Subject = SendInfo.subject;

            //主题编码，否则系统会假定message主体的编码类型为 US-ASCII    设置表示 MailMessage.Subject属性的值的编码类型。

            message.SubjectEncoding = System.Text.Encoding.UTF8;
            //邮件主题编码  获取或设置表示 MailMessage.Body 属性值的编码类型。

           
            message.Body = SendInfo.info;


            message.BodyEncoding = System.Text.Encoding.UTF8;
            //是否将邮件以HTML的形式发送，如果不这样，则认为是以TXT的形式发送  
            //获取或设置一个值，该值指示电子邮件正文是否为HTML。
            message.IsBodyHtml = true;
            //指定SmtpClient使用Credentials指定的凭据发送电子邮件。


            try
            {

                SmtpServer.Send(message);
                r.result = 0;
                r.msg = "邮件发送成功";
             }
            catch (Exception ex)
            {
                r.result = -1;
                r.msg = ex.Message;
                // Keeps the whole exception for callers that need more than the message text.
                r.data = ex;
            }
            return r;

        }

 



    }
}
