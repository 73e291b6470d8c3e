/*
 * Component base that gives subclasses a protected activityContext. The designer constructors
 * create an internal container and register the context in it, so Dispose disposes the context
 * along with the container. The connection constructor builds a context with an empty url outside
 * any container and leaves components null.
 */
namespace Weltador.Elredor.AccessProvider.Activity {
	using System;  	
	using System.ComponentModel;
	
	public class ElredorActivityComponentBase : Component {
		private System.ComponentModel.IContainer components;
		
		protected Weltador.Elredor.AccessProvider.Activity.ElredorActivityContext activityContext;

		public ElredorActivityComponentBase() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		public ElredorActivityComponentBase(IContainer container) : this() {
			if (container == null) {
				throw new System.ArgumentNullException("container");
			}
			container.Add(this);
		}

		public ElredorActivityComponentBase(ElredorConnection connection) {
			activityContext = new ElredorActivityContext( connection, "" );
		}		
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();			
			activityContext = new ElredorActivityContext( components );					
		}
  	}
}
