/*
 * A base class for application plugins that act as entity search and explore sources. Initialize
 * calls the base initialization and then the virtual InitializeSearchExplore, whose default
 * registers this object with the application's search-explore service as an Entity source. Setting
 * MainDataAdapter also rebuilds the meta dictionary, and the entity's column collection and
 * display name are read from the adapter's first table. The result URLs, default search columns
 * and group sum have fixed defaults that subclasses may override or set.
 */
using System;
using Weltador.Elredor.Explorer.Interfaces;
using System.ComponentModel;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Plugin
{
   public class ElredorSearchExploreSourcePluginBase : ElredorApplicationPluginBase, IElredorSearchExploreSource
   {
      private ElredorSearchExploreCategoryCollection rootCategories;
      private ElredorActivityDataAdapter mainDataAdapter;
      private ElredorSearchExploreMetaDictionary metaDictionary;
      private IElredorSearchFieldFactory searchFieldFactory;

      public ElredorSearchExploreSourcePluginBase()
      {
         this.rootCategories = new ElredorSearchExploreCategoryCollection(null);
      }

      /// <summary>
      /// Runs the default constructor first, so the root category collection exists before the
      /// plugin joins the container.
      /// </summary>
      public ElredorSearchExploreSourcePluginBase(IContainer container) : this()
      {
         if (container == null)
            throw new ArgumentNullException("container");
         container.Add(this);
      }

      #region Public Properties

      public ElredorActivityDataAdapter MainDataAdapter
      {
         get { return mainDataAdapter; }
         set
         {
            mainDataAdapter = value;
            // Each assignment builds a new meta dictionary from the new adapter; until the first
            // assignment MetaDictionary returns null.
            this.metaDictionary = new ElredorSearchExploreMetaDictionary(mainDataAdapter);
         }
      }

      #endregion

      #region Public Members

      public override void Initialize()
      {
         base.Initialize();
         InitializeSearchExplore();
      }

      #endregion

      #region Protected Members

      protected void RegisterSearchExploreSource()
      {
         this.Application.SearchExplore.RegisterSearchExploreSource(SearchExploreType.Entity, this);
      }

      /// <summary>
      /// An override that does not call the base or RegisterSearchExploreSource leaves the plugin
      /// unregistered.
      /// </summary>
      protected virtual void InitializeSearchExplore()
      {
         RegisterSearchExploreSource();
      }

      #endregion

      #region IElredorSearchExploreSource Members

      public ElredorSearchExploreCategoryCollection ExploreCategories
      {
         get { return this.rootCategories; }
      }

      public ElredorSearchExploreMetaDictionary MetaDictionary
      {
         get { return metaDictionary; }
      }

      public virtual string SearchExploreResultFeatureUrl
      {
         get { return null; }
      }

      /// <summary>
      /// Both the explore and search URLs fall back to SearchExploreResultFeatureUrl, so overriding
      /// that one property changes both unless either is overridden itself.
      /// </summary>
      public virtual string ExploreResultFeatureUrl
      {
         get { return this.SearchExploreResultFeatureUrl; }
      }

      public virtual string SearchResultFeatureUrl
      {
         get { return this.SearchExploreResultFeatureUrl; }
      }

      public virtual ElredorDataColumnCollection SearchExploreType
      {
         get 
         {
            // Returns null when there is no adapter, no data set or no table; otherwise it returns
            // the first table's columns.
            if (mainDataAdapter != null)
            {
               ElredorDataSet dataSet = mainDataAdapter.DataSet;
               if (dataSet != null && dataSet.Tables.Count > 0)
                  return dataSet.Tables[0].Columns;
            }
            return null;
         }
      }

      public virtual string SearchSourceDisplayName
      {
         get
         {
            // Uses the model translation of TermPath when one exists and is not empty; otherwise
            // it falls back to the Entity name.
            if (!string.IsNullOrEmpty(this.SearchExploreType.TermPath))
            {
               string displayName = IElredorApplication.ElredorApplication.ResourceUtilities.GetModelTranslation(this.SearchExploreType.TermPath);
               if (!string.IsNullOrEmpty(displayName))
                  return displayName;
            }
            return this.SearchExploreType.Entity;
         }
      }

      /// <summary>
      /// Starts as an empty array rather than null, so callers can loop over it before any columns
      /// are set.
      /// </summary>
      private string[] defaultSearchColumns = new string[0];

      public virtual string[] DefaultSearchColumns
      {
         get { return defaultSearchColumns; }
         set { defaultSearchColumns = value; }
      }

      public IElredorSearchFieldFactory SearchFieldFactory
      {
         get { return this.searchFieldFactory; }
         set { this.searchFieldFactory = value; }
      }

      public ElredorActivityContext Context
      {
         // Maps directly onto the plugin's ActivityContext, so both names share one value.
         get { return this.ActivityContext; }
         set { this.ActivityContext = value; }
      }

      public bool EnableGroupSum
      {
         // Group sums are always reported as off, and the setter discards any value assigned.
         get { return false; }
         set { }
      }

      #endregion
   }
}
