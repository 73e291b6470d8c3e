using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Represents a send to provider on the client, An instance of the ElredorSendToProvider class holds informaton
    /// for the providet to the send to menu in an explorer, what should happen wehen clicking on it and with what data.
	/// </summary>
	public class ElredorSendToProvider
	{
        private ToolStripMenuItem sendToMenu;
        /// <summary>
        /// Data is not used by this class; it is carried along for the click handler.
        /// </summary>
        private object data;
		
		/// <summary>
		/// Initializes a new instance of the ElredorSendToProvider class.
		/// </summary>
        /// <param name="sendToMenu">The send to menu being added by the provider.</param>
        public ElredorSendToProvider(ToolStripMenuItem sendToMenu)
		{
            this.sendToMenu = sendToMenu;
		}

        /// <summary>
        /// The send to menu being added by the provider.
        /// </summary>
        public ToolStripMenuItem SendToMenu
        {
            get { return sendToMenu; }
        }
	
        /// <summary>
        /// Additional data of thisSend to provider.
        /// </summary>
		public object Data
		{
            get { return data; }
            set { data = value; }
		}
	}

	/// <summary>
	/// Represents a strongly typed collection of send to providers.
    /// Used by provider to indicate what send to menues it wants to add.
	/// </summary>
	public class ElredorSendToProviderCollection : System.Collections.CollectionBase 
	{
		/// <summary>
		/// Adds the specified ElredorSendToProvider to the collection.
		/// </summary>
        /// <param name="sendToProvider">send to provider to add.</param>
		/// <returns>The added send to provider.</returns>
        public ElredorSendToProvider Add(ElredorSendToProvider sendToProvider) 
		{
            List.Add(sendToProvider);
            return sendToProvider;
		}

		/// <summary>
		/// Adds the elements of the specified array to the end of this collection.
		/// <seealso cref="Add"/>
		/// </summary>
        /// <param name="sendToProviders">The array containing the send to providers to add to the collection.</param>
        public void AddRange(ElredorSendToProvider[] sendToProviders) 
		{
            for (int i = 0; i < sendToProviders.Length; i++)
            this.Add(sendToProviders[i]);
		}

		/// <summary>
		/// Removes the send to provider at the given index from the collection.
		/// </summary>
		/// <param name="index">The index to remove the send to provider from.</param> 
		public void Remove(int index)
		{
            // Gives ArgumentException instead of the base class's out-of-range exception for a bad
            // index.
            if ((index > Count - 1) || (index < 0))
                throw new System.ArgumentException("The supplied index is out of range");
            List.RemoveAt(index);
		}
		
		/// <summary>
		/// Deletes the supplied send to provider from the collection
		/// </summary>
        public void Remove(ElredorSendToProvider sendToProvider)
		{
            // Removes by reference equality, whereas Contains compares menus.
            List.Remove(sendToProvider);
		}
		
        /// <summary>
        /// Inserts the supplied send to provider into the collection.
        /// </summary>
        /// <param name="index">The index to add the send to provider at</param>
        public void Insert(int index, ElredorSendToProvider sendToProvider)
		{
            // Insert, CopyTo and IndexOf pass straight to the inner list and keep its index rules.
            List.Insert(index, sendToProvider);
		}
		
        /// <summary>
        /// Copies the elements of the collection to the supplied array, at the specified index.
        /// </summary>
        /// <param name="array">Array to copy element to</param>
        /// <param name="index">Index to copy element to</param>
        public void CopyTo(ElredorSendToProvider[] array, int index)
		{
            List.CopyTo(array, index);
		}
		
		/// <summary>
		/// Returns the index of the supplied ElredorSendToProvider.
		/// </summary>
        /// <param name="sendToProvider"></param>
		/// <returns>The zero-based index </returns>
        public int IndexOf(ElredorSendToProvider sendToProvider)
		{
			return List.IndexOf(sendToProvider);
		}

		/// <summary>
		/// Returns a value indicating whether a given ElredorSendToProvider object exists in the collection.
		/// </summary>
        /// <param name="sendToProvider"></param>
        /// <returns>true if the object exists</returns>
        public bool Contains(ElredorSendToProvider sendToProvider)
		{
			// Two providers count as the same when their menu items are equal, whatever their Data
			// holds. A provider with a null menu throws here.
			foreach(ElredorSendToProvider provider in this)
			{
                if (provider.SendToMenu.Equals(sendToProvider.SendToMenu))
					return true;
			}
			return false;
		}

		/// <summary>
        /// Represents the element at the specified index in the collection.
		/// </summary>
		public ElredorSendToProvider this[int index]
		{
            get { return (ElredorSendToProvider)List[index]; }
            set { List[index] = value; }
		}
	}
}
