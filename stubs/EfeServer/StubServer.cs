// Stand-in for the e-filing service, which can't be had here: a small SOAP server on 127.0.0.1
// that answers the gateway's submit and sync. It reads and writes the messages with XmlSerializer
// over the library's own Intuit.Services.EFE types, and keeps what it was sent in memory.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Intuit.Services.EFE;

namespace EfeServer
{
    public class StubServer
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private static readonly XmlSerializer submitRequest = Serializer("submit", Member("senderInfo", typeof(SenderInfoType)), Member("filings", typeof(FilingType[])));
        private static readonly XmlSerializer submitResponse = Serializer("submitResponse", Member("submitResult", typeof(StatusMessageType[])));
        private static readonly XmlSerializer syncRequest = Serializer("sync", Member("senderInfo", typeof(SenderInfoType)), Member("beginToken", typeof(long)));
        private static readonly XmlSerializer syncResponse = Serializer("syncResponse", Member("syncResult", typeof(EfeMessageType[])));

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, List<StatusMessageType>> messagesBySender = new Dictionary<string, List<StatusMessageType>>();
        private readonly HashSet<string> receivedFilingIds = new HashSet<string>();
        private long lastToken;
        private long lastFilingId = 1000;

        public StubServer(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            StubServer server = new StubServer(int.Parse(args[0]));
            server.Start();
            Console.WriteLine("EfeServer stand-in listening on http://127.0.0.1:{0}/", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                lock (this)
                {
                    Handle(context);
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                XmlDocument envelope = new XmlDocument();
                envelope.Load(context.Request.InputStream);
                XmlElement body = (XmlElement)envelope.GetElementsByTagName("Body", SoapNamespace)[0];
                XmlElement call = (XmlElement)body.SelectSingleNode("*");

                if (call != null && call.LocalName == "submit")
                {
                    object[] arguments = (object[])submitRequest.Deserialize(new XmlNodeReader(call));
                    StatusMessageType[] result = Submit((SenderInfoType)arguments[0], (FilingType[])arguments[1]);
                    Answer(context, 200, writer => submitResponse.Serialize(writer, new object[] { result }));
                }
                else if (call != null && call.LocalName == "sync")
                {
                    object[] arguments = (object[])syncRequest.Deserialize(new XmlNodeReader(call));
                    EfeMessageType[] result = Sync((SenderInfoType)arguments[0], (long)arguments[1]);
                    Answer(context, 200, writer => syncResponse.Serialize(writer, new object[] { result }));
                }
                else
                {
                    // This stub answers only submit and sync; listAgencies, listFormTypes,
                    // lookupFilingId and syncByDate, which EfeFilerService calls, get a Client
                    // fault here.
                    throw new StubFault("Client", "Unknown operation", "UnknownOperation", "Call submit or sync.");
                }
            }
            catch (StubFault fault)
            {
                Answer(context, 500, writer => WriteFault(writer, fault));
            }
            catch (Exception error)
            {
                Answer(context, 500, writer => WriteFault(writer, new StubFault("Server", error.Message, "General", "Try again later.")));
            }
        }

        private StatusMessageType[] Submit(SenderInfoType senderInfo, FilingType[] filings)
        {
            foreach (FilingType filing in filings)
            {
                if (receivedFilingIds.Contains(filing.Item.clientFilingId))
                {
                    throw new StubFault("Client", "The filing " + filing.Item.clientFilingId + " was received before.",
                        "Duplicate", "Send the filing with a new transaction id.");
                }
            }

            StatusMessageType[] result = new StatusMessageType[filings.Length];
            for (int i = 0; i < filings.Length; i++)
            {
                BaseFilingType filing = filings[i].Item;
                receivedFilingIds.Add(filing.clientFilingId);

                StatusMessageType status = new StatusMessageType();
                status.clientFilingId = filing.clientFilingId;
                status.filingId = ++lastFilingId;
                status.tokenId = ++lastToken;
                status.filingState = FilingStateType.EFE_SUBMIT;
                status.submissionType = filing is PaymentType ? SubmissionType.PAYMENT
                    : filing is EnrollmentType ? SubmissionType.ENROLL : SubmissionType.FILING;
                status.submissionTypeSpecified = true;
                status.scope = MessageScopeType.TRANSACTION;
                status.timestamp = DateTime.Now;
                status.rxTimestamp = status.timestamp;
                status.message = "Received";

                MessagesOf(senderInfo).Add(status);
                result[i] = status;
            }
            return result;
        }

        private EfeMessageType[] Sync(SenderInfoType senderInfo, long beginToken)
        {
            if (beginToken > lastToken)
            {
                // the local name that ExceptionTranslator.ErrorInvalidToken names
                throw new StubFault("Client", "The token " + beginToken + " was never given.",
                    "InvalidToken", "Synchronize from a token that the service gave.");
            }

            List<EfeMessageType> result = new List<EfeMessageType>();
            foreach (StatusMessageType status in MessagesOf(senderInfo))
            {
                if (status.tokenId > beginToken)
                {
                    EfeMessageType message = new EfeMessageType();
                    message.Item = status;
                    result.Add(message);
                }
            }
            return result.ToArray();
        }

        private List<StatusMessageType> MessagesOf(SenderInfoType senderInfo)
        {
            List<StatusMessageType> messages;
            if (!messagesBySender.TryGetValue(senderInfo.senderId, out messages))
            {
                messages = new List<StatusMessageType>();
                messagesBySender.Add(senderInfo.senderId, messages);
            }
            return messages;
        }

        private static void WriteFault(XmlWriter writer, StubFault fault)
        {
            writer.WriteStartElement("soap", "Fault", SoapNamespace);
            writer.WriteElementString("faultcode", "soap:" + fault.Code);
            writer.WriteElementString("faultstring", fault.Message);
            writer.WriteStartElement("detail");
            writer.WriteStartElement(fault.DetailName);
            writer.WriteElementString("solution", fault.Solution);
            writer.WriteElementString("errorCode", fault.DetailName);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        private static void Answer(HttpListenerContext context, int statusCode, Action<XmlWriter> writeBody)
        {
            context.Response.StatusCode = statusCode;
            context.Response.ContentType = "text/xml; charset=utf-8";
            using (XmlWriter writer = XmlWriter.Create(context.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteStartElement("soap", "Body", SoapNamespace);
                writeBody(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            context.Response.Close();
        }

        private static XmlReflectionMember Member(string name, Type type)
        {
            XmlReflectionMember member = new XmlReflectionMember();
            member.MemberName = name;
            member.MemberType = type;
            return member;
        }

        private static XmlSerializer Serializer(string element, params XmlReflectionMember[] members)
        {
            XmlMembersMapping mapping = new XmlReflectionImporter().ImportMembersMapping(element, EfeFilerService.ServiceNamespace, members, true);
            return XmlSerializer.FromMappings(new XmlMapping[] { mapping })[0];
        }

        private class StubFault : Exception
        {
            public readonly string Code;
            public readonly string DetailName;
            public readonly string Solution;

            public StubFault(string code, string message, string detailName, string solution) : base(message)
            {
                Code = code;
                DetailName = detailName;
                Solution = solution;
            }
        }
    }
}
