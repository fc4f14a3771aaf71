using AllInOneEmailApp.Properties;
using CmLib.Utils;
using System;
using System.Net.Mail;
using System.Threading.Tasks;

namespace AllInOneEmailApp
{
    /// <summary>
    /// Application-wide state, the window texts, and error mails to the support address.
    /// </summary>
    public static class ApplictionHelper
    {
        public static bool proxy_form_open;

        public static class LanguageKeys
        {
            public const string Import = "Import proxies";
            public const string LblProxyTest = "{0} proxies tested";
            public const string MsgRemoveProxy = "Remove all proxies, the saved ones too?";
            public const string LblTitle = "Prompt";
            public const string MsgSave = "Proxies saved";
        }

        /// <summary>
        /// Sends one mail, without blocking the caller, by SMTP to the host and port in Settings;
        /// sender null means the MailFrom setting. A failed send is logged, never thrown.
        /// </summary>
        public static Task SendErrorMailAsync(string sender, string subject, Exception ex, string remark)
        {
            var settings = Settings.Default;
            return Task.Run(() =>
            {
                try
                {
                    using (var client = new SmtpClient(settings.MailHost, settings.MailPort))
                    using (var mail = new MailMessage(sender ?? settings.MailFrom, settings.MailTo, subject, $"{remark}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}"))
                    {
                        client.Send(mail);
                    }
                }
                catch (Exception sendError)
                {
                    LogUtil.Error(sendError);
                }
            });
        }
    }
}
