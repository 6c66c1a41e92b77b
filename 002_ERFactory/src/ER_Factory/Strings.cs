namespace ER_Factory
{
    /// <summary>
    /// Message texts of the task editing.
    /// </summary>
    internal static class Strings
    {
        internal static string Task_Name_Exist
        {
            get { return "A task with this name already exists."; }
        }

        internal static string Task_Name_Not_Found
        {
            get { return "No task with this name exists."; }
        }

        /// <summary>
        /// What must be chosen before a TCP tag is inserted: the tag group that receives it.
        /// </summary>
        internal static string Str_LOC
        {
            get { return " a tag group to insert into"; }
        }
    }
}
