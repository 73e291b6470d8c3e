/*
 * Turns a cloud script, which is an XML Call element holding Invoke elements, into a
 * ServerCommandCollection whose Calls list keeps the script order, and writes such a collection
 * back as XML. Parse copies the Call's RunAs, Password and Locale attributes and builds one
 * ServerInvoke per child. On execution each ServerInvoke sends its attributes as a data row
 * through the context's connection and replaces them with the row's answered columns. ToScript
 * then serialises the same list, so a call answers with its results, and a ServerException put in
 * a failed command's place is written as an Exception element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Weltador.Cloud.Scripting.Execution;
using Weltador.Elredor.Data;

namespace Weltador.Cloud.Scripting
{
    /// <summary>
    /// Reads a cloud script: a Call with the user it runs as (Password encrypted with the customer's certificate) and
    /// the server commands to run against the application server, e.g.
    /// &lt;Call Name="GetCustomer" RunAs="alice" Password="..." Locale="en"&gt;
    ///   &lt;Invoke Interface="CustomerHandling" Operation="GetCustomer"&gt;&lt;Attribute Name="CUSTOMER_ID"&gt;C1&lt;/Attribute&gt;&lt;/Invoke&gt;
    /// &lt;/Call&gt;
    /// </summary>
    public class Parser
    {
        /// <summary>
        /// Parses the script from text; malformed XML makes XElement.Parse throw before any command
        /// is built.
        /// </summary>
        public ServerCommandCollection ParseScript(string script, string uplinkVersion)
        {
            return Parse(XElement.Parse(script), uplinkVersion);
        }

        /// <summary>
        /// Same as the string overload, but loads the XML from a stream the caller keeps owning.
        /// </summary>
        public ServerCommandCollection ParseScript(Stream script, string uplinkVersion)
        {
            return Parse(XElement.Load(script), uplinkVersion);
        }

        private static ServerCommandCollection Parse(XElement call, string uplinkVersion)
        {
            // An explicit string cast of an absent XAttribute yields null, so a Call without Name,
            // RunAs, Password or Locale leaves that property null rather than failing.
            ServerCommandCollection commands = new ServerCommandCollection((string)call.Attribute("Name"));
            commands.RunAs = (string)call.Attribute("RunAs");
            commands.Password = (string)call.Attribute("Password");
            commands.ClientLocale = (string)call.Attribute("Locale");
            // The uplink version comes from the caller, not from the script; a script's own
            // UplinkVersion attribute, as ToScript writes it, is not read here.
            commands.CustomerUplinkVersion = uplinkVersion;
            foreach (XElement command in call.Elements())
            {
                // Only Invoke children are accepted, and the first element with any other name
                // aborts the whole parse.
                if (command.Name != "Invoke")
                    throw new FormatException("Unknown server command '" + command.Name + "'.");
                ServerInvoke invoke = new ServerInvoke((string)command.Attribute("Interface"), (string)command.Attribute("Operation"));
                // Only child elements named Attribute are taken, in document order; other children
                // are skipped, and a repeated Name gives two list entries because a list is used
                // rather than a dictionary.
                foreach (XElement attribute in command.Elements("Attribute"))
                    invoke.Attributes.Add(new KeyValuePair<string, string>((string)attribute.Attribute("Name"), attribute.Value));
                commands.AddServerCall(invoke);
            }
            return commands;
        }
    }

    /// <summary>
    /// A named call: the server commands of a script or, after execution, their results.
    /// </summary>
    public class ServerCommandCollection
    {
        /// <summary>
        /// Holds commands in insertion order, which is both the execution order and the order
        /// ToScript writes them.
        /// </summary>
        private readonly List<ServerBase> mCalls = new List<ServerBase>();

        public ServerCommandCollection(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public string RunAs { get; set; }
        public string ClientLocale { get; set; }
        public string CustomerUplinkVersion { get; set; }
        internal string Password { get; set; }
        internal IList<ServerBase> Calls { get { return mCalls; } }

        public void AddServerCall(ServerBase call)
        {
            mCalls.Add(call);
        }

        /// <summary>
        /// Builds the Call element; with indent false the XML is written on one line without
        /// formatting whitespace.
        /// </summary>
        public string ToScript(bool indent)
        {
            // Name is always written, as an empty string when null, while the optional attributes
            // below are only written when set.
            XElement call = new XElement("Call", new XAttribute("Name", Name ?? ""));
            if (RunAs != null) call.Add(new XAttribute("RunAs", RunAs));
            if (Password != null) call.Add(new XAttribute("Password", Password));
            if (ClientLocale != null) call.Add(new XAttribute("Locale", ClientLocale));
            if (CustomerUplinkVersion != null) call.Add(new XAttribute("UplinkVersion", CustomerUplinkVersion));
            // Each command writes its own element: an Invoke with its current attributes, an
            // Exception, or a bare Server element for the base type.
            call.Add(mCalls.Select(c => c.ToXml()));
            return call.ToString(indent ? SaveOptions.None : SaveOptions.DisableFormatting);
        }
    }

    /// <summary>
    /// A server command of a script.
    /// </summary>
    public class ServerBase
    {
        /// <summary>
        /// The base command does nothing when executed; subclasses override it.
        /// </summary>
        internal virtual void Execute(ExecutionContext context)
        {
        }

        internal virtual XElement ToXml()
        {
            return new XElement("Server");
        }
    }

    /// <summary>
    /// An activity call (interface, operation) with its attributes; after execution the attributes are those the
    /// application server answered.
    /// </summary>
    internal class ServerInvoke : ServerBase
    {
        public ServerInvoke(string intface, string operation)
        {
            Interface = intface;
            Operation = operation;
            Attributes = new List<KeyValuePair<string, string>>();
        }

        public string Interface { get; private set; }
        public string Operation { get; private set; }
        public IList<KeyValuePair<string, string>> Attributes { get; private set; }

        internal override void Execute(ExecutionContext context)
        {
            // The row name joins interface and operation in upper case, e.g. CustomerHandling and
            // GetCustomer give CUSTOMERHANDLING_GETCUSTOMER.
            ElredorDataRow row = new ElredorDataRow((Interface + "_" + Operation).ToUpperInvariant());
            foreach (KeyValuePair<string, string> attribute in Attributes)
                row.Add(attribute.Key, new ElredorTextAttribute(attribute.Value));
            context.Connection.Invoke(Interface, Operation, row);
            // Clearing only after Invoke returns means an Invoke that throws leaves the request
            // attributes untouched; afterwards the list holds every column of the answered row, as
            // Convert.ToString renders each value.
            Attributes.Clear();
            for (int i = 0; i < row.Count; i++)
                Attributes.Add(new KeyValuePair<string, string>(row.Columns[i].Name, Convert.ToString(row[i])));
        }

        internal override XElement ToXml()
        {
            // XAttribute rejects a null value, so an invoke with a null Interface or Operation
            // throws here when serialised.
            return new XElement("Invoke", new XAttribute("Interface", Interface), new XAttribute("Operation", Operation),
                Attributes.Select(a => new XElement("Attribute", new XAttribute("Name", a.Key), a.Value)));
        }
    }

    /// <summary>
    /// The failure of a server command, reported in the result in its place.
    /// </summary>
    public class ServerException : ServerBase
    {
        public enum StatusType
        {
            Error
        }

        /// <summary>
        /// The failed command, kept only so ToXml can report its element name.
        /// </summary>
        private readonly ServerBase mServer;

        public ServerException(ServerBase server, StatusType status, string message)
        {
            mServer = server;
            Status = status;
            Message = message;
        }

        public StatusType Status { get; private set; }
        public string Message { get; private set; }

        internal override XElement ToXml()
        {
            // Command is the element name the failed command would write, e.g. Invoke, and the
            // message becomes the element's text.
            return new XElement("Exception", new XAttribute("Status", Status), new XAttribute("Command", mServer.ToXml().Name), Message);
        }
    }
}
