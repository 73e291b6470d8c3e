/*
 * Keeps a stack of master grids so an ElredorDataGrid can drill into detail views and come back.
 * Forward saves the current grid and its scrollbar visibility, then hides those scrollbars. It
 * makes a detail grid current, reusing the one cached in masterDetails under the member path or
 * creating and caching one. Back pops the newest entry and restores that grid and its scrollbars.
 */
using System.Collections;
using Weltador.Elredor.ApplicationForms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   internal class DetailItem
   {
      internal ElredorDataGridComponent masterGrid=null;
      internal bool vScrollVisible;
      internal bool hScrollVisible;   
   }

   internal class DetailNavigate
   {
      /// <summary>
      /// Index of the newest entry in detailItems, equal to Count minus one; -1 means nothing is
      /// saved, and Back then throws on the lookup.
      /// </summary>
      internal int current=-1;
      private ArrayList detailItems=new ArrayList(); 
           
      internal bool Forward(ElredorDataGrid dataGrid,string memberPath)
      {
         DetailItem detailItem = new DetailItem();
         detailItem.masterGrid = dataGrid.currentGrid;
         detailItem.vScrollVisible = dataGrid.currentGrid.vScroll.Visible;
         detailItem.hScrollVisible = dataGrid.currentGrid.hScroll.Visible;
         dataGrid.currentGrid.vScroll.Visible=false;
         dataGrid.currentGrid.hScroll.Visible=false;
         
         bool newMasterDetail=false;
         if (!dataGrid.masterDetails.ContainsKey(memberPath))
         {
            ElredorDataGridComponentProperties designGrid=dataGrid.detailGridSettings.Find(memberPath);
            // With no design-time settings for this path, a default grid is built and named after
            // the path.
            if (designGrid==null)
            {
               dataGrid.currentGrid = new ElredorDataGridComponent(dataGrid);
               dataGrid.currentGrid.properties.name = memberPath;
            }
            else
            {
               dataGrid.currentGrid = new ElredorDataGridComponent(designGrid,dataGrid);
            }
            dataGrid.masterDetails.Add(memberPath,dataGrid.currentGrid);
            newMasterDetail=true;
         } 
         else
         {
            dataGrid.currentGrid = (ElredorDataGridComponent)dataGrid.masterDetails[memberPath];
         }  
                 
         // This runs on every visit, so a cached grid also starts from reset properties.
         Utilities.ResetAllProperties(dataGrid.currentGrid.properties);
         dataGrid.currentGrid._ClientRectangle=dataGrid.ClientRectangle;
         dataGrid.currentGrid.InitGrid(dataGrid);       
         dataGrid.currentGrid.detailInfo=new ElredorDataGridComponent.DetailInfo(detailItem.masterGrid.detailInfo,null,detailItem.masterGrid);                
         
         detailItems.Add(detailItem);
         current++;
         
         // True only the first time this member path is opened.
         return newMasterDetail;
      }
      
      internal void Back(ElredorDataGrid dataGrid)
      {
         dataGrid.currentGrid.vScroll.Visible=false;
         dataGrid.currentGrid.hScroll.Visible=false;
         dataGrid.HideEditors(false);

         DetailItem detailItem = (DetailItem)detailItems[current];         
         dataGrid.currentGrid = detailItem.masterGrid;
         dataGrid.currentGrid.vScroll.Visible=detailItem.vScrollVisible;
         dataGrid.currentGrid.hScroll.Visible=detailItem.hScrollVisible;
         dataGrid.currentGrid.properties.defaultColumns.ResetAnchors();
         detailItems.RemoveAt(current);
         current--;      
      }       
   }
}
