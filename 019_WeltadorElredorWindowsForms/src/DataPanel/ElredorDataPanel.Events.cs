using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataPanel
{
	internal partial class ElredorDataPanel
	{
		#region Event Declarations

        /// <summary>
        /// Raised after the DataSource property has been set, its handlers rewired and the pending
        /// initialization flagged.
        /// </summary>
        public event EventHandler DataSourceChanged;

        /// <summary>
        /// Raised by OnCurrencyInitialized once the wrapper has been initialized and the strips
        /// refreshed for a master or detail source.
        /// </summary>
        public event EventHandler DataInfrastructureInitialized; 
             
        public event EventHandler MovedFirst;
        public event EventHandler MovedLast;
        public event EventHandler MovedNext;
        public event EventHandler MovedPrevious;
        /// <summary>
        /// The Moving events are cancelable; setting Cancel skips both the position change and the
        /// matching Moved event.
        /// </summary>
        public event CancelEventHandler MovingFirst;
        public event CancelEventHandler MovingLast;
        public event CancelEventHandler MovingNext;
        public event CancelEventHandler MovingPrevious;
        public event EventHandler PositionChanged;
        public event CancelEventHandler PositionChanging;
        public event EventHandler CurrentChanged;
        public event CancelEventHandler CurrentChanging;
        public event EventHandler AddedNew;
        /// <summary>
        /// AddingNew is raised before the null check, so it fires even when there is no DataSource;
        /// setting Cancel stops the add.
        /// </summary>
        public event CancelEventHandler AddingNew;
        public event EventHandler Deleted;
        /// <summary>
        /// Deleting is raised before the AllowRemove check, so it can fire with nothing then
        /// deleted.
        /// </summary>
        public event CancelEventHandler Deleting;
        public event EventHandler Edited;
        /// <summary>
        /// Editing is cancelable; setting Cancel skips the EndEdit call and the Edited event.
        /// </summary>
        public event CancelEventHandler Editing;

		#endregion


		#region Event On Methods
   
        protected virtual void OnDataSourceChanged(EventArgs e) 
		{
			if(DataSourceChanged != null)
				DataSourceChanged(this, e);
		}

		protected virtual void OnMovedFirst(EventArgs e)
		{
			if (MovedFirst != null)
				MovedFirst(this, e);
		}
		        
		protected virtual void OnMovedLast(EventArgs e)
		{
			if (MovedLast != null)
				MovedLast(this, e);
		}
		        
		protected virtual void OnMovedNext(EventArgs e)
		{
			if (MovedNext != null)
				MovedNext(this, e);
		}
		        
		protected virtual void OnMovedPrevious(EventArgs e)
		{
			if (MovedPrevious != null)
				MovedPrevious(this, e);
		}
		        
		protected virtual void OnMovingFirst(CancelEventArgs e)
		{
			if (MovingFirst != null)
				MovingFirst(this, e);
		}
		        
		protected virtual void OnMovingLast(CancelEventArgs e)
		{
			if (MovingLast != null)
				MovingLast(this, e);
		}
		        
		protected virtual void OnMovingNext(CancelEventArgs e)
		{
			if (MovingNext != null)
				MovingNext(this, e);
		}
		        
		protected virtual void OnMovingPrevious(CancelEventArgs e)
		{
			if (MovingPrevious != null)
				MovingPrevious(this, e);
		}

		protected virtual void OnPositionChanging(CancelEventArgs e)
		{
			if (PositionChanging != null)
				PositionChanging(this, e);
		}
		
		protected virtual void OnPositionChanged(EventArgs e)
		{
			if (PositionChanged != null)
				PositionChanged(this, e);
		}

		protected virtual void OnCurrentChanging(CancelEventArgs e)
		{
			if (CurrentChanging != null)
				CurrentChanging(this, e);
		}
		
		protected virtual void OnCurrentChanged(EventArgs e)
		{
			if (CurrentChanged != null)
				CurrentChanged(this, e);
		}		     
        
        /// <summary>
        /// This raises DataInfrastructureInitialized; the method name and the event name differ.
        /// </summary>
        protected virtual void OnCurrencyInitialized(EventArgs e)
		{
			if(DataInfrastructureInitialized != null)
				DataInfrastructureInitialized(this, e);
		}
      
        /// <summary>
        /// An empty hook for derived classes, called after the wrapper has been re-pointed at the
        /// new parent row.
        /// </summary>
        protected virtual void OnParentCurrentChanged(EventArgs e)
		{
		}

        /// <summary>
        /// An empty hook, called before the wrapper is re-initialized, so an override still sees
        /// the wrapper's previous content.
        /// </summary>
        protected virtual void OnParentPositionChanged(EventArgs e)
		{
		}

        /// <summary>
        /// Called when user clicked the Add new button, before a new data item is added in DataSource.
        /// </summary>
		protected virtual void OnAddingNew(CancelEventArgs e)
		{
            if(AddingNew != null)
				AddingNew(this, e);
		}
        /// <summary>
        /// Called when user clicked the Add new button and a new is added in DataSource
        /// and the Position has been changed to point at the new added data item.
        /// </summary>
        protected virtual void OnAddedNew(ElredorDataPanelAddNewEventArgs e)
        {
            if (AddedNew != null)
                AddedNew(this, e);
        }

        /// <summary>
        /// Called when user clicked the Delete button and before a data item has been deleted in DataSource.
        /// </summary>
        protected virtual void OnDeleting(CancelEventArgs e)
        {
            if (Deleting != null)
                Deleting(this, e);
        }
        /// <summary>
        /// Called when user clicked the Delete button and after a data item has been deleted in DataSource.
        /// </summary>
        protected virtual void OnDeleted(EventArgs e)
        {
            if (Deleted != null)
                Deleted(this, e);
        }

        /// <summary>
        /// Called when user clicked the Edit button.
        /// </summary>
        protected virtual void OnEditing(CancelEventArgs e)
        {
            if (Editing != null)
                Editing(this, e);
        }
        /// <summary>
        /// Called when user clicked the Edit button.
        /// </summary>
        protected virtual void OnEdited(EventArgs e)
        {
            if (Edited != null)
                Edited(this, e);
        }

		#endregion
    }
}
