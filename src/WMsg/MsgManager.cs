using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace WMsg
{
    /// <summary>
    /// Message catalogue of the module: the text for each message key ("M_nnnn").
    /// </summary>
    /// <remarks>
    /// The texts come from Messages.xml, shipped next to Security.exe, the assembly of this class
    /// (&lt;Messages&gt;&lt;Message Id="M_nnnn"&gt;text&lt;/Message&gt;...&lt;/Messages&gt;). The file is read
    /// once, on the first look-up.
    /// </remarks>
    public static class MsgManager
    {
        /// <summary>
        /// Name of the message file in the folder of this assembly.
        /// </summary>
        public const string MessageFileName = "Messages.xml";

        private static readonly object oLock = new object();
        private static Dictionary<string, string> oMessages;

        /// <summary>
        /// Returns the text of a message.
        /// </summary>
        /// <param name="sMsgId">Message key, e.g. "M_4083".</param>
        /// <returns>The text; the key itself when the file has no such message, so that the
        /// user still sees which message was meant.</returns>
        public static string GetMessage(string sMsgId)
        {
            string sText;
            if (sMsgId != null && Messages().TryGetValue(sMsgId.Trim(), out sText))
                return sText;
            return sMsgId;
        }

        /// <summary>
        /// The messages of the file, read on first use. A missing or unreadable file gives an
        /// empty catalogue.
        /// </summary>
        private static Dictionary<string, string> Messages()
        {
            lock (oLock)
            {
                if (oMessages != null)
                    return oMessages;

                Dictionary<string, string> oRead = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                try
                {
                    // CodeBase, not Location: beside Security.exe also when the host shadow-copies it.
                    string sFile = Path.Combine(Path.GetDirectoryName(new Uri(typeof(MsgManager).Assembly.CodeBase).LocalPath), MessageFileName);
                    if (File.Exists(sFile))
                    {
                        XmlDocument oDoc = new XmlDocument();
                        oDoc.Load(sFile);
                        foreach (XmlElement oMsg in oDoc.SelectNodes("/Messages/Message"))
                        {
                            string sId = oMsg.GetAttribute("Id").Trim();
                            if (sId.Length > 0)
                                oRead[sId] = oMsg.InnerText;
                        }
                    }
                }
                catch (Exception)
                {
                    // An unreadable file leaves the catalogue empty; every look-up then returns
                    // its key.
                }
                oMessages = oRead;
                return oMessages;
            }
        }
    }
}
