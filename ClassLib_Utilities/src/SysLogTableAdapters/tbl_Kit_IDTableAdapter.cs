namespace ClassLib_Utilities.SysLogTableAdapters
{
    /// <summary>
    /// Reads the kit barcodes and their used volume (table tbl_Kit_ID of SysLog.db3).
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class tbl_Kit_IDTableAdapter : System.ComponentModel.Component
    {
        public virtual SysLog.tbl_Kit_IDDataTable GetData()
        {
            return SysLog.Fill(new SysLog.tbl_Kit_IDDataTable(), "SELECT [KitType], [LotNumber], [Serial], [UsedML], [barcode] FROM [tbl_Kit_ID]");
        }
    }
}
