/*
 * Gives instrument code a Files object bound to a Paths location. A generic base class does the
 * actual installing and receives this project's resources through the override below.
 */
using System.Resources;
using Belrador.Common.Directories;

namespace FenbeTia.Infrastructure.Directories
{
    //The Files class allows for other classes to append to the existing instruments file path
    internal sealed class Files : Files<Paths>
    {
        static Files() { }

        //The Files constructor accepts a Path identifier
        public Files(Paths path) : base(path)
        {
        }
        
        protected override ResourceManager ResourceManager => Properties.Resources.ResourceManager;

        //Creates files using no arguments
        public static Files GetFiles()
        {
            // With no argument, the install disk is the C:\\ root.
            return new Files(new Paths("C:\\"));
        }

        public static Files GetFiles(Paths path)
        {
            return new Files(path);
        }
        //Creates files for unicards
        public void InstallUnicards()
        {
            // Each unicard name is passed to the base InstallUnicard once, in this order.
            InstallUnicard("Unicard16");
            InstallUnicard("Unicard17");
        }
    }
}
