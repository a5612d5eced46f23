/*
 * Holds the SMTP settings for e-mail notifications, loads them from the INI file's "Email Server"
 * section into one shared instance, saves edited settings back, probes a server and sends plain
 * messages. Instance builds and fills that object on first use, and later readSettings or
 * setSettings calls change the same object. Until settings are read, the fields keep their
 * defaults (port 587, SSL on).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using ClassLib_Utilities.Files;

namespace ClassLib_Utilities
{
    /// <summary>
    /// E-mail notifications: the SMTP server settings (kept in the program's INI file, section
    /// "Email Server") and sending through the framework's SmtpClient.
    /// </summary>
    public class clsEmail
    {
        private const string sectionName = "Email Server";
        private static clsEmail instance;

        public string Host = "";
        public int Port = 587;
        public string Sender = "";
        public string User = "";
        public string Password = "";
        public bool SSL = true;

        public static clsEmail Instance
        {
            get
            {
                // Settings are read only on first access, so INI edits made later are not seen
                // unless readSettings is called again.
                if (instance == null)
                {
                    instance = new clsEmail();
                    instance.readSettings();
                }
                return instance;
            }
        }

        public void readSettings()
        {
            CIniFile ini = new CIniFile();
            // Each current value is passed as the default, so a missing key keeps the field as it
            // is; for example, with no Port key the port stays 587.
            Host = ini.IniReadStr(sectionName, "Host", Host);
            Port = ini.IniReadInt(sectionName, "Port", Port);
            Sender = ini.IniReadStr(sectionName, "Sender", Sender);
            User = ini.IniReadStr(sectionName, "User", User);
            Password = ini.IniReadStr(sectionName, "Password", Password);
            SSL = ini.IniReadBool(sectionName, "SSL", SSL);
        }

        public void setSettings(string host, int port, string sender, string user, string password, bool ssl)
        {
            Host = host;
            Port = port;
            Sender = sender;
            User = user;
            Password = password;
            SSL = ssl;
            // The fields are changed before the INI is written, so if a write throws, the instance
            // already holds the new values.
            CIniFile ini = new CIniFile();
            ini.IniWriteValue(sectionName, "Host", Host);
            ini.IniWriteValue(sectionName, "Port", Port.ToString());
            ini.IniWriteValue(sectionName, "Sender", Sender);
            ini.IniWriteValue(sectionName, "User", User);
            ini.IniWriteValue(sectionName, "Password", Password);
            ini.IniWriteValue(sectionName, "SSL", SSL.ToString());
        }

        /// <summary>
        /// True when an SMTP server answers on host:port with its "220" greeting within 5 seconds.
        /// </summary>
        public bool TestConnection(string host, int portParam)
        {
            using (TcpClient client = new TcpClient())
            {
                // A connect that takes longer than 5000 ms returns false, but a refused or failed
                // connect comes out of Wait as an exception instead of false.
                if (!client.ConnectAsync(host, portParam).Wait(5000))
                    return false;
                NetworkStream stream = client.GetStream();
                // A server that accepts the connection but sends nothing makes ReadLine throw once
                // the timeout ends, instead of returning false.
                stream.ReadTimeout = 5000;
                string greeting = new StreamReader(stream).ReadLine();
                return greeting != null && greeting.StartsWith("220");
            }
        }

        public void SendMsg(List<string> recipients, string subject, string body)
        {
            using (MailMessage msg = new MailMessage())
            using (SmtpClient client = new SmtpClient(Host, Port))
            {
                msg.From = new MailAddress(Sender);
                foreach (string recipient in recipients)
                    msg.To.Add(recipient);
                msg.Subject = subject;
                msg.Body = body;
                client.EnableSsl = SSL;
                // Credentials are set only when User has non-blank text; otherwise the message is
                // sent without logging in.
                if (User.Trim().Length > 0)
                    client.Credentials = new NetworkCredential(User, Password);
                client.Send(msg);
            }
        }
    }
}
