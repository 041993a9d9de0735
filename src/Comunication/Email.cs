/*
 * Builds an HTML mail message from the arguments given to enviaEmail and sends it through
 * SmtpClient, reporting success as a bool instead of throwing. Recipients come from one
 * semicolon-separated string, and only Bcc is read from the instance, so the other properties set
 * by the constructors do not reach the sent message. The second overload also attaches a byte
 * array as an in-memory stream. Disposing the message in finally releases that stream on both the
 * success and the failure path.
 */
namespace Utility.Comunication
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Mail;
    using System.Text;

    /// <summary>
    /// Holds message data in properties, but each send method takes subject, body and recipients as
    /// arguments; the properties filled by the constructors are not read during sending.
    /// </summary>
    public class Email
    {
        private string assunto;
        private string emailDestinatario;
        private string destinatario;
        private string remetente;
        private string corpoEmail;
        private string bcc;
        /// <summary>
        /// Attachment bytes stored by the four-argument constructor; the send overload uses its own
        /// file parameter instead.
        /// </summary>
        private byte[] file;

        public string Assunto
        {
            get { return assunto; }
            set { assunto = value; }
        }

        public string EmailDestinario
        {
            get { return emailDestinatario; }
            set { emailDestinatario = value; }
        }

        public string Destinatario
        {
            get { return destinatario; }
            set { destinatario = value; }
        }

        public string Remetente
        {
            get { return remetente; }
            set { remetente = value; }
        }

        public string CorpoEmail
        {
            get { return corpoEmail; }
            set { corpoEmail = value; }
        }

        public string Bcc
        {
            get { return bcc; }
            set { bcc = value; }
        }

        public byte[] File
        {
            get { return file; }
            set { file = value; }
        }


        /// <summary>
        /// Only Destinatario gets a value here (empty string); every other field stays null until
        /// set.
        /// </summary>
        public Email()
        {
            Destinatario = "";
        }

        public Email(string corpo, string assunto, string emailDestinatario)
        {
            Destinatario = "";
            Assunto = assunto;
            CorpoEmail = corpo;
            EmailDestinario = emailDestinatario;
            File = null;
        }

        public Email(string corpo, string assunto, string emailDestinatario, byte[] file)
        {
            Destinatario = "";
            Assunto = assunto;
            CorpoEmail = corpo;
            EmailDestinario = emailDestinatario;
            File = file;
        }

        /// <summary>
        /// Returns true only when Send completes. Any exception from the SMTP step gives false.
        /// Errors raised before the try block still propagate to the caller: a null recipient
        /// string, or an address MailAddress cannot parse.
        /// </summary>
        public bool enviaEmail(string assunto, string corpo, string emailDestinatario)
        {
            var mensagem = new MailMessage();

            List<string> emailDestinatarios = emailDestinatario.Split(';').Where(e => !String.IsNullOrWhiteSpace(e)).ToList();
            foreach (string emailDesti in emailDestinatarios)
            {
                MailAddress paraReceber = new MailAddress(emailDesti);
                mensagem.To.Add(paraReceber);
            }

            mensagem.Subject = assunto;

            // Bcc is the one value taken from the instance rather than from the arguments.
            if (!String.IsNullOrEmpty(Bcc))
                mensagem.Bcc.Add(Bcc);

            mensagem.IsBodyHtml = true;

            mensagem.Body = corpo;
            mensagem.Priority = MailPriority.Normal;

            //Codificacao do corpo da mensagem
            mensagem.BodyEncoding = Encoding.GetEncoding("ISO-8859-1");

            //Erros de comunicações não disparados
            try
            {
                // A new client is created and disposed on each call, and no host or credentials
                // are set here, so SmtpClient falls back on its own defaults.
                using (SmtpClient smtp = new SmtpClient())
                {
                    smtp.Send(mensagem);
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Runs after both the true and the false return, so the message is always
                // released.
                mensagem.Dispose();
            }
        }

        /// <summary>
        /// Same flow as the three-argument overload. A null file sends the message without an
        /// attachment.
        /// </summary>
        public bool enviaEmail(string assunto, string corpo, string emailDestinatario, byte[] file)
        {
            var mensagem = new MailMessage();

            List<string> emailDestinatarios = emailDestinatario.Split(';').Where(e => !String.IsNullOrWhiteSpace(e)).ToList();
            foreach (string emailDesti in emailDestinatarios)
            {
                MailAddress paraReceber = new MailAddress(emailDesti);
                mensagem.To.Add(paraReceber);
            }

            mensagem.Subject = assunto;

            if (!String.IsNullOrEmpty(Bcc))
                mensagem.Bcc.Add(Bcc);

            mensagem.IsBodyHtml = true;

            mensagem.Body = corpo;

            if (file != null)
            {
                MemoryStream stream = new MemoryStream(file);
                // The attachment's name is the subject text, so the recipient sees a file named
                // after the subject. The stream is not closed here; disposing the message in
                // finally releases it together with the attachment.
                mensagem.Attachments.Add(new Attachment(stream, assunto));
            }
            mensagem.Priority = MailPriority.Normal;

            //Codificacao do corpo da mensagem
            mensagem.BodyEncoding = Encoding.GetEncoding("ISO-8859-1");

            //Erros de comunicações não disparados
            try
            {
                using (SmtpClient smtp = new SmtpClient())
                {
                    smtp.Send(mensagem);
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                mensagem.Dispose();
            }
        }
    }
}
