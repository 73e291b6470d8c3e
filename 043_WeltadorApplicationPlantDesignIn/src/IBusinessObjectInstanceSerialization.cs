/*
 * Defines the contract for a component that serializes and deserializes business object instances.
 * Callers configure it through properties (manager, project, export and default file paths,
 * current job, translator), then call Serialize or Deserialize and may call Abort. Progress is
 * reported through two parallel event sets, one for the whole run and one for sub-steps, each with
 * start, progress and finish.
 */
using System;

using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Instance.Serialization
{
    public interface IBusinessObjectInstanceSerialization
    {		
		BusinessObjectManager BusinessObjectManager
		{
			get;
			set;
		}

		string ProjectPath
		{
			get;
			set;
		}

		string ExportPath
		{
			get;
			set;
		}

		string DefaultFilePath
		{
			get;
			set;
		}

		string CurrentJob
		{
			get;
			set;
		}
       
		/// <summary>
		/// Translator reference to handle the messages.
		/// </summary>
		LocalizeEngine Translator
		{
			get;
			set;
		}

		event SerializationStartHandler SerializationStart;
		event SerializationProgressHandler SerializationProgress;
		/// <summary>
		/// Finish events use the plain EventHandler, so they carry no payload, unlike start and
		/// progress.
		/// </summary>
		event EventHandler SerializationFinnish;

		/// <summary>
		/// The sub-step events reuse the top-level delegate types, so one handler method can serve
		/// both levels.
		/// </summary>
		event SerializationStartHandler SubSerializationStart;
		event SerializationProgressHandler SubSerializationProgress;
		event EventHandler SubSerializationFinnish;


		void Deserialize();
        void Serialize();
		void Abort();
		void OnSerializationInfoMessage(string businessObject, string message);
    }

	#region Sesrialzation progress event handlers

	public delegate void SerializationProgressHandler(
		object sender, SerializationProgressEventArgs e);

	public delegate void SerializationRelProgressHandler(
		object sender, SerializationRelProgressEventArgs e);

	public delegate void SerializationStartHandler(
		object sender, SerializationStartEventArgs e);

	#endregion

}
