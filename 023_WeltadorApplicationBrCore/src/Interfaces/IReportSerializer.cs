#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;
using Weltador.Application.Br.Util;

#endregion

namespace Weltador.Application.Br.Core.Interfaces
{
	/// <summary>
	/// This class represents the ability of exchanging data between a storage type and the class itself.
	/// There are two versions of the serializer, namely DesignSerializeableToXML and DesignSerializeableToString which are used to exchange
	/// between Report and DesignSerializeableToXML or Report and DesignSerializeableToString. When a method is called the 'Exchange' method exchanges
	/// the data based on the mode the instance is called.
	/// </summary>
	public interface IReportSerializer : ISerializer
	{
		/// <summary>
		/// Reader is used in read mode and Writer in write mode. ReadMode and WriteMode tell which
		/// is active.
		/// </summary>
		XmlReader Reader { set; get; }

		OrderedDictionary Exchange2(string tag, Type type, OrderedDictionary array);

		XmlWriter Writer { set; get; }

		object ExchangeObject(string tag, object value);

		/// <summary>
		/// Every Exchange overload returns the value: the read value in read mode, or the given
		/// value in write mode.
		/// </summary>
		double Exchange(string tag, double value);

		int Exchange(string tag, int value);

		long Exchange(string tag, long value);

		bool Exchange(string tag, bool value);

		void Exchange(string command);

		string Exchange(string tag, string value);

		List<T> Exchange<T>(string tag, Type type, List<T> array = null);

		Hashtable Exchange(string tag, Type keyType, Type elemType, Hashtable table);

		string ExchangeNumber(string tag, string value);

		bool IsStartElement();

		bool IsStartElement(string name);

		/// <summary>
		/// Start and End must be called in pairs with the same tag so that the XML elements nest
		/// properly.
		/// </summary>
		void Start(string tag);

		bool IsEmptyElement { get; }

		bool ReadMode { get; }

		bool WriteMode { get; }

        /// <summary>
        /// Set when reading the XML failed.
        /// </summary>
        bool IsErrorReadingXml { get; }

		void End(string tag);

		/// <summary>
		/// Close ends the exchange; the serializer should not be used after it.
		/// </summary>
		void Close();
	}
}
