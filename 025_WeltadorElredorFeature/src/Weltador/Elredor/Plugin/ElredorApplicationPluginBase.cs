/*
 * Serves as the base component for application plugins. The host calls the explicit interface
 * Initialize, which hands the given activity context to the ActivityContext setter, stores the
 * application, and then runs the overridable Initialize. The plugin's own context is created at
 * construction inside a private container, and Dispose releases that container. Terminate from the
 * host forwards to the overridable Terminate.
 */
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Explorer.Interfaces;
using System;
using System.ComponentModel;

namespace Weltador.Elredor.Plugin
{
    public class ElredorApplicationPluginBase : Component, IElredorApplicationPlugin
   {
        private IContainer components;
        private IElredorApplication application;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected ElredorActivityContext activityContext;
        /// <summary>
        /// Adds the plugin to the caller's container after the parameterless constructor has built
        /// the plugin's own context.
        /// </summary>
        public ElredorApplicationPluginBase(IContainer container) : this()
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }
            container.Add(this);
        }
        public ElredorApplicationPluginBase()
        {
            this.InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new Container();
            activityContext = new ElredorActivityContext(this.components);
        }

        public IElredorApplication Application
        {
            get { return this.application; }
        }     

        [Browsable(false)]
        public ElredorActivityContext ActivityContext
        {
            get { return activityContext; }
            // Passes the value to CopyFrom on the existing context instead of replacing the
            // reference.
            set { activityContext.CopyFrom(value); }

        }

        public virtual void Initialize()
        {
        }

        public virtual void Terminate()
        {
        }

        #region IElredorApplicationPlugin Members

        void IElredorApplicationPlugin.Initialize(ElredorActivityContext activityContext, IElredorApplication application)
        {
            // Goes through the property setter, so the context created at construction is kept.
            this.ActivityContext = activityContext;
            this.application = application;
            this.Initialize();
        }

        void IElredorApplicationPlugin.Terminate()
        {
            Terminate();
        }

        #endregion

    }
}
