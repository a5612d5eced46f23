namespace FragmentAnalyzer
{
    /// <summary>
    /// Stage positions. The order follows AppInfo.stageCommands and stageNames, so a position's
    /// value is its index there: Park is 0, the tray rows are 1 + tray * 8 + row (Tray1A = 1 ..
    /// Tray6H = 48), then the drawers, In and the selected row. Names are saved in the ini and in
    /// method files, and code reads the tray digit and row letter from them ("Tray<n><A-H>").
    /// </summary>
    public enum FS10K_StagePositions
    {
        Park,
        Tray1A, Tray1B, Tray1C, Tray1D, Tray1E, Tray1F, Tray1G, Tray1H,
        Tray2A, Tray2B, Tray2C, Tray2D, Tray2E, Tray2F, Tray2G, Tray2H,
        Tray3A, Tray3B, Tray3C, Tray3D, Tray3E, Tray3F, Tray3G, Tray3H,
        Tray4A, Tray4B, Tray4C, Tray4D, Tray4E, Tray4F, Tray4G, Tray4H,
        Tray5A, Tray5B, Tray5C, Tray5D, Tray5E, Tray5F, Tray5G, Tray5H,
        Tray6A, Tray6B, Tray6C, Tray6D, Tray6E, Tray6F, Tray6G, Tray6H,
        Out, Out1, Out2, Out3, Out4, Out5, Out6,
        In,
        SelectedRow,
        /// <summary>
        /// Out of range: returned when no position matches.
        /// </summary>
        Last
    }

    public delegate void DelVoidVoid();
    public delegate void DelVoidBool(bool value);
    public delegate void DelVoidI32(int value);
    public delegate void DelVoidRect(System.Drawing.Rectangle rect);
}
