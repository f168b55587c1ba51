/*
 * Sets the instrument's folder layout under an install disk that defaults to C:\\. Application
 * data lives in a 7650LX folder under the base Data folder, and Sequences in a folder under that.
 */
namespace FenbeTia.Infrastructure.Directories
{
    //internal: Visible only in this library other classes don't recognize it
    internal sealed class Paths : Belrador.Common.Directories.Paths
    {
        static Paths()
        {
        }

        public Paths(string installDisk = "C:\\") : base(installDisk)
        {
        }

        //Overrides the application data path to extend to the 7650LX folder 
        public override string ApplicationData => Combine(Data, $"{"7650LX"}\\");

        public static Paths GetPaths(string installDisk = "C:\\")
        {
            return new Paths(installDisk);
        }

        /// <summary>
        /// Adds no folders of its own; creation is left to the base.
        /// </summary>
        public override void CreateDirectories()
        {
            base.CreateDirectories();
        }
        
        public string Sequences => Combine(ApplicationData, $"{"Sequences"}\\");
    }
}
