/*
 * Event data for received WebSocket payloads, binary or text, which also parses the payload as a
 * flat JSON object of strings. Each constructor stores the raw payload and a
 * WebSocketReceiveResult, building an end-of-message result from the payload length when none is
 * given. It then calls its DeserializeData to fill ResultDictionaryList. A parse failure is traced
 * and leaves an empty dictionary; a null or blank payload leaves null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using System.Net.WebSockets;

namespace Weltador.Elredor.Explorer.Interfaces
{
    public abstract class ElredorWebSocketReceivedArgs : EventArgs
    {
        public WebSocketReceiveResult ReceiveResult { get; protected set; }
        public Dictionary<string, string> ResultDictionaryList { get; protected set; }
        /// <summary>
        /// Called from the derived constructors after the payload and ReceiveResult are set; both
        /// are passed in as arguments.
        /// </summary>
        protected abstract Dictionary<string, string> DeserializeData(Object data, WebSocketReceiveResult receiveResult);
    }

    public class ElredorWebSocketDataReceivedEventArgs : ElredorWebSocketReceivedArgs
    {
        public byte[] Data { get; private set; }

        public ElredorWebSocketDataReceivedEventArgs(byte[] data)
        {
            this.Data = data;
            // The count equals the byte length, so the whole array is decoded as one complete
            // binary message.
            this.ReceiveResult = new WebSocketReceiveResult(data.Length, WebSocketMessageType.Binary, true);
            this.ResultDictionaryList = DeserializeData(this.Data, this.ReceiveResult);
        }

        public ElredorWebSocketDataReceivedEventArgs(byte[] data, WebSocketReceiveResult receiveResult)
        {
            this.Data = data;
            this.ReceiveResult = receiveResult;
            this.ResultDictionaryList = DeserializeData(this.Data, this.ReceiveResult);
        }

        protected override Dictionary<string, string> DeserializeData(Object data, WebSocketReceiveResult receiveResult)
        {
            if (data != null && data is byte[])
            {
                Dictionary<string, string> messageDictList = new Dictionary<string, string>();
                // Only the first Count bytes are decoded, so a larger receive buffer works; a
                // Count larger than the array makes GetString throw.
                string sensorData = Encoding.UTF8.GetString(data as byte[], 0, receiveResult.Count);
                try
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    // Succeeds for a JSON object whose values convert to strings, for example
                    // {"id":"7"}.
                    messageDictList = serializer.Deserialize<Dictionary<string, string>>(sensorData);
                }
                catch (Exception)
                {
                    ElredorTrace.WriteLine("WEBSOCKET", $"Error while JSON deserializing. String : { sensorData}");
                }
                // After a failure, the empty dictionary created before the try block is returned,
                // so callers cannot tell invalid JSON from "{}".
                return messageDictList;
            }
            return null;
        }
    }

    public class ElredorWebSocketMessageReceivedEventArgs : ElredorWebSocketReceivedArgs
    {
        public string Message { get; private set; }

        public ElredorWebSocketMessageReceivedEventArgs(string message)
        {
            this.Message = message;
            // Length counts UTF-16 characters, not UTF-8 bytes; the text parser below does not use
            // Count.
            this.ReceiveResult = new WebSocketReceiveResult(message.Length, WebSocketMessageType.Text, true);
            this.ResultDictionaryList = DeserializeData(this.Message, this.ReceiveResult);
        }

        public ElredorWebSocketMessageReceivedEventArgs(string message, WebSocketReceiveResult receiveResult)
        {
            this.Message = message;
            this.ReceiveResult = receiveResult;
            this.ResultDictionaryList = DeserializeData(this.Message, receiveResult);
        }

        protected override Dictionary<string, string> DeserializeData(Object message, WebSocketReceiveResult receiveResult)
        {
            // A null, empty or whitespace message gives null, as does a non-string argument,
            // because the as cast yields null.
            if (!string.IsNullOrWhiteSpace(message as string))
            {
                Dictionary<string, string> messageDictList = new Dictionary<string, string>();
                string sensorData = message as string;
                try
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    messageDictList = serializer.Deserialize<Dictionary<string, string>>(sensorData);
                }
                catch (Exception)
                {
                    ElredorTrace.WriteLine("WEBSOCKET", $"Error while JSON deserializing. String : { sensorData}");
                }
                return messageDictList;
            }
            return null;
        }
    }
}
