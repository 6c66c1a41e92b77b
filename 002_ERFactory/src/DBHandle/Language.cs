namespace DBHandle
{
    /// <summary>
    /// Texts of the machine and tag messages, and the drag-object names of the motion page.
    /// </summary>
    public static class Language
    {
        /// <summary>
        /// Drag-object choices of MotionPage_DragOBJ: drag the tool centre point with its posture,
        /// or drag the port (the TCP position only).
        /// </summary>
        public const string TCP = "TCP";
        public const string Port = "Port";

        public const string Machine = "Machine ";
        public const string Loadedsuccessful = " loaded successfully.";
        public const string Machinechecktreefile = "The machine file could not be loaded. Please check the machine file.";
        public const string Task = " is used in task ";
        public const string AreyouUsingTaglongtimesareyousurecontinue = ": a tag is still used in a task, so it cannot be deleted.";
    }
}
