namespace ManagedUI.Shared
{
    /// <summary>
    /// Static class that defines shared framework initialization code used by the ManagedUI host layer
    /// As well as the test harness. Performs one time initialization such as theme injection.
    /// </summary>
    public static class FrameworkInitializer
    {
        #region Methods

        /// <summary>
        /// Framework initialization function. Should only be executed one time before any host initialization 
        /// has taken place.
        /// </summary>
        public static void Startup()
        {
            //Injects required stock UI themes
            ThemeInitializer.Initialize();
        }

        /// <summary>
        /// Framework shutdown. Performs any required shutdown actions.
        /// </summary>
        public static void Shutdown()
        {
            //currently no shutdown functions are required
        }

        #endregion
    }
}
