namespace PelteMex.Application.WorkFlow
{
    /// <summary>
    /// State persistence contract of the work flow items (Build, ItemNode, Project, Source, WorkItem):
    /// each saves itself to, and restores itself from, its own backup file.
    /// </summary>
    public interface IStateManagement
    {
        /// <summary>
        /// Persists the given item to the implementer's backup file.
        /// </summary>
        /// <param name="ItemToSave">The item to serialize.</param>
        void SaveObject(object ItemToSave);

        /// <summary>
        /// Reads the implementer's backup file back into this instance.
        /// </summary>
        void GetObject();

        /// <summary>
        /// Persists the given item to the implementer's project-wide backup file.
        /// </summary>
        /// <param name="ItemToSave">The item to serialize.</param>
        void SaveProject(object ItemToSave);

        /// <summary>
        /// Reads the implementer's project-wide backup file back into this instance.
        /// </summary>
        void GetProject();
    }
}
