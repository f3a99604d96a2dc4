using System;
using System.Configuration;
using System.Net.Configuration;
using System.Net.Mail;
using System.Text;

namespace Send_in_mailNamespace
{
    /// <summary>
    /// 发送邮件给指定的 email_address，邮箱间用“,”号分割；每个地址一封。
    /// 投递方式由 web.config 的 system.net/mailSettings 决定（此处为 pickup 目录）
    /// </summary>
    public class Send_in_mail
    {
        public void Send_mail(string recipients, string subject, string htmlBody)
        {
            if (recipients + "CS" == "CS") return;
            string from = "mis@localhost";
            SmtpSection smtp = ConfigurationManager.GetSection("system.net/mailSettings/smtp") as SmtpSection;
            if (smtp != null && smtp.From + "CS" != "CS") from = smtp.From;

            SmtpClient client = new SmtpClient();
            // Mono 的 SmtpClient 不读配置里的 deliveryMethod，按配置设上 pickup 目录
            if (smtp != null && smtp.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory) { client.DeliveryMethod = smtp.DeliveryMethod; client.PickupDirectoryLocation = smtp.SpecifiedPickupDirectory.PickupDirectoryLocation; }
            foreach (string item in recipients.Split(','))
            {
                string address = item.Trim();
                if (address == "") continue;
                try
                {
                    using (MailMessage message = new MailMessage())
                    {
                        message.From = new MailAddress(from);
                        message.To.Add(new MailAddress(address));
                        message.Subject = subject ?? "";
                        message.SubjectEncoding = Encoding.UTF8;
                        message.Body = htmlBody ?? "";
                        message.BodyEncoding = Encoding.UTF8;
                        message.IsBodyHtml = true;
                        client.Send(message);
                    }
                }
                catch
                {
                    // 地址不正确或发送失败：跳过该地址
                }
            }
        }
    }
}
