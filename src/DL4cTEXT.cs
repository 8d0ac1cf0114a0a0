namespace DL4c
{
    /// <summary>
    /// Message numbers passed to FormDL4c.GetDisplayText. Each value is the entry's position in
    /// the language tables (the same position in every table).
    /// </summary>
    public enum DL4cTEXT
    {
        FILE = 0,
        EXIT = 1,
        DL4C = 67,
        TITLE_FRONT_END_PLOT = 99,
        OF_TAIL = 100,
        TITLE_OPEN_CLOSE_PLOT = 101,
        TITLE_SUMMARY_PLOT = 102,
        POINTS = 103,
        OPEN_FILE = 106,
        APPEND_NOTES = 108,
        ANALYZE = 154,
        ANALYZER_INSTRUCTIONS = 155,
        PRINT_REPORT = 156,
        AT = 157,
        TIME_DIFF = 158,
        PRINT_MANY = 159,
        INVALID_REPORT_FILE = 161
    }
}
