using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// This interface is used to handle the Most Recently Used-list for a component.
   /// </summary>
   public interface IElredorSupportMRUList
   {
      /// <summary>
      /// Retrieves or sets the <see cref="ElredorMruActivationType"/>.
      /// </summary>
      [System.ComponentModel.DefaultValue(ElredorMruActivationType.Default), System.ComponentModel.Category("MostRecentlyUsed")]
      ElredorMruActivationType Mru { get; set; }
      /// <summary>
      /// Retrieves or sets the <see cref="Windows.Forms.Interfaces.UserProfileMruType"/>.
      /// </summary>
      [System.ComponentModel.Category("MostRecentlyUsed"), System.ComponentModel.DefaultValue(Windows.Forms.Interfaces.UserProfileMruType.Entity)]
      Windows.Forms.Interfaces.UserProfileMruType MruBehaviour { get; set; }

      /// <summary>
      /// Retrieves or sets a string containing the identifier of the Mru list used.
      /// If this property is set Mru will automatically set to External. 
      /// </summary>
      [System.ComponentModel.DefaultValue(null), System.ComponentModel.Category("MostRecentlyUsed")]
      String MruGlobalTerm { get; set; }

      /// <summary>
      /// Retrieves or sets the MRU object.
      /// </summary>
      [System.ComponentModel.Category("MostRecentlyUsed"), Windows.Forms.Interfaces.UserProfilePersistent(Windows.Forms.Interfaces.UserProfileAttributeType.ApplicationSession), System.ComponentModel.Browsable(false), System.ComponentModel.DefaultValue((String)null)]
      Windows.Forms.Interfaces.IElredorUserProfileMru MruObject { get; set; }
      /// <summary>
      /// Check if the Mru is visible.
      /// </summary>
      [System.ComponentModel.Category("MostRecentlyUsed"), System.ComponentModel.Browsable(false)]
      bool MruListDroppedDown { get; }
   }
}
