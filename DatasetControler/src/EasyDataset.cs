/*
 * Keeps a DataSet with one SqlDataAdapter per table, paired by index in two parallel lists, and
 * loads, saves or discards tables through them. Loading opens and closes the shared connection
 * around each fill with constraint checks off, and saving sends one change kind per table in a
 * caller-given order. The button handlers add confirmation dialogs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;
using Ralnozo;

namespace DatasetControler
{
	public class EasyDataset
	{
		
		public  SqlConnection Connection; 
		

		/// <summary>
		/// Entry i names the table filled by the adapter at DataAdapters[i]; null entries are
		/// skipped when filling.
		/// </summary>
		public ArrayList DataTableNames;
		public ArrayList DataAdapters;
		public  System.Data.DataSet dataSet;
		public object CallObj;

		public  EasyDataset()
		{
			//  initialize dataadapter and datatablenames array.
			DataAdapters=new ArrayList();	//  dataset data adapters.
			DataTableNames=new ArrayList();//  dataset table names in DA.Fill()
			}

		
		/// <summary>
		/// Fills every listed table and returns null or the first exception; constraints are
		/// checked only at the end, so related tables can load in any order.
		/// </summary>
		public Exception FillTable()
		{
			
			bool enforce=dataSet.EnforceConstraints;
			dataSet.EnforceConstraints=false;
			for(int i=0;i<=DataTableNames.Count-1;i++)
				if(((string)DataTableNames[i])!=null)
					dataSet.Tables[(string)DataTableNames[i]].BeginLoadData();
			
			for(int i=0;i<=DataTableNames.Count-1;i++)
				if(DataTableNames[i]!=null){
						string table=((string)DataTableNames[i]);
						Exception ex;
						// Each call opens and closes the connection itself; a failure stops the
						// loop, leaving earlier tables filled and later ones empty.
						if((ex=	this.FillTable(table))!=null)
						{
							MessageBox.Show(ex.ToString());
							try{ dataSet.EnforceConstraints=enforce; }catch(ConstraintException){}
							return ex;
						}
				}
					
			
			for(int i=0;i<=DataTableNames.Count-1;i++)
				if(((string)DataTableNames[i])!=null)
					dataSet.Tables[(string)DataTableNames[i]].EndLoadData();
			// Re-enabling constraints checks all loaded rows at once, so a broken relation is
			// returned here.
			try{ dataSet.EnforceConstraints=enforce; }catch(Exception ce){ return ce; }
			
			return null;
		}
		/// <summary>
		/// The finally block closes the connection and restores the constraint flag whether or not
		/// the fill failed.
		/// </summary>
		public Exception FillTable(string strDataTable)
		{

			bool enforce=dataSet.EnforceConstraints;
			dataSet.EnforceConstraints=false;
			
			try
			{
				Connection.Open();
				dataSet.Tables[strDataTable].BeginLoadData();
				GetDataAdapterOfTable(strDataTable).Fill(dataSet,strDataTable);
				dataSet.Tables[strDataTable].EndLoadData();
			}
			catch(Exception ex){
								
				return ex;
			}finally{
				
				Connection.Close();
				dataSet.EnforceConstraints=enforce;
			}
			
			return null;
		}

		#region "Update Data Table"
		/// <summary>
		/// Linear search by name: the first match wins, and an unknown name gives null.
		/// </summary>
		public SqlDataAdapter GetDataAdapterOfTable(string SDataTable)
		{
			//  finds the dataadapter of the specified datatable
			for(int i=0;i<=this.DataTableNames.Count-1;i++)
				if(((string)DataTableNames[i])==SDataTable)
					return (SqlDataAdapter)DataAdapters[i];		
			return null;
		}

		public int RejectDataSetChanges()
		{
			//  reject changes for all tables,returns 1 if there were changes, otherwise 0
			System.Data.DataSet ds=dataSet.GetChanges();
			if(ds==null)	return 0;
			dataSet.RejectChanges();
			return 1;
		}

		//  dosent update the dataset,call fillthis.dataset later to recover
		//  does accept changes unless error occours
		public  bool UpdateDataTable(string TableName, DataRowState UpdateKind, Form CallForm)
		{
			
			bool RslEnd=true;
			//  end forms editing.
			if(CallForm!=null)
			{
				CallForm.BindingContext[dataSet,TableName].EndCurrentEdit(); 
			}
			//  update table
			try
			{
				SqlDataAdapter sd=GetDataAdapterOfTable(TableName);
				
				// The row state is cast to a view filter; for example Modified (16) becomes
				// ModifiedCurrent (16), and Deleted (8) selects deleted rows so the adapter issues
				// their deletes.
				DataRow[] dr=dataSet.Tables[TableName].Select("","",(DataViewRowState)UpdateKind);				
				sd.Update(dr);
				
				return RslEnd;
			}
			catch(DBConcurrencyException d)
			{
				RslEnd=false;
				throw d;
			}
			catch(Exception e)
			{
				RslEnd=false;
				throw e;
			}			
		}			

		//  updates tables in order
		//  ucantains a 2 multitude array list of tablenames and
		//	datarowstates.
		//	returns true if every thing is Ok
		public bool UpdateTablesInOrder(ArrayList TablesOrder)
		{
			try
			{
				// Entries come in pairs, a name at even index i and its DataRowState at i+1; {"A",
				// Added, "B", Deleted} saves A's new rows, then B's deletions.
				for(int i=0;i<=TablesOrder.Count-1;i+=2)
				{
					// A null name ends the list early and skips the RejectChanges below.
					if(TablesOrder[i]==null)	return true;
					if(UpdateDataTable((string)TablesOrder[i] ,(DataRowState)TablesOrder[i+1],null)==false)
						return false;
				}
				//  so no error occoured , 
				//  discard any changes that were not saved
				dataSet.RejectChanges();		
			}
			catch (Exception e)
			{
                Logging.LogError("UpdateTablesInOrder : \n" + e.ToString());
				Exception ex=new Exception("UpdateTablesInOrder : \n" + e.ToString());
				throw ex;
			}
			
			return true;
		}
		#endregion

		#region "Buttons"

		public void ReLoadBtnPress()
		{
			//  reload table.deletes all current changes.
			dataSet.RejectChanges();
			dataSet.Clear();
			// Clearing first keeps refilled rows from merging with stale ones; FillTable's result
			// is ignored here.
			FillTable();
		}
		


		public void CancelAllBtnPress(bool DisplayMessage)
		{
			//  rejects local applied changes
			if(dataSet.GetChanges()==null)
			{
				if(DisplayMessage)
					MessageBox.Show(".از آخرین بارگذاری تغییری صورت نگرفته است");
				return;
			}
			if(DisplayMessage)
				if(MessageBox.Show("برای انصراف از تغییرات اطمینان دارید  ؟","اخطار",MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning)!=DialogResult.Yes)	return;
			if(this.RejectDataSetChanges()==0)
			{
				if(DisplayMessage)
					MessageBox.Show(".از آخرین بارگذاری تغییری صورت نگرفته است");
			}else{
				if(DisplayMessage)
					MessageBox.Show(".تغییرات انجام گرفته حذف شد");
			}
			
		}
		
		/// <summary>
		/// Returns true when closing should be cancelled, and false when there were no changes or
		/// the user chose to save or discard them.
		/// </summary>
		public bool CloseForm(ArrayList UpdateOrder)
		{
			DataSet Ds=dataSet.GetChanges();
			if(Ds==null)
			{
				return false;
			}
			
			switch (MessageBox.Show("تغییرات صورت گرفته ذخیره شود ؟","اخطار",MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Warning))
			{
				case DialogResult.Yes:						
						
						this.UpdateTablesInOrder(UpdateOrder);
						return false;
						
				case DialogResult.No:						
						return false;

				case DialogResult.Cancel:						
						
						return true;
					
				default:						
						return true;
			}
		}
		#endregion

	}
}
