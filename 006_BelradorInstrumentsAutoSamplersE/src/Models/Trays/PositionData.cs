using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
using System;
using System.Windows;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    /// <summary>
    /// This class represents a custom position location located within a tray location
    /// </summary>
    [Serializable()]
    public class PositionData : IPosition
    {
        /// <summary>
        /// Creates a new custom position (for XML Serialization)
        /// </summary>
        public PositionData() { }
        
        /// <summary>
        /// Creates a new custom position
        /// </summary>
        /// <param name="tray">associated tray type</param>
        /// <param name="name">position name</param> 
        /// <param name="point">position point</param>
        public PositionData(TrayOptions tray, string name, Point point)
        {
            Tray = tray;
            Name = name;
            Point = point;
        }

        /// <summary>
        /// Creates a new custom position
        /// </summary>
        /// <param name="tray">associated tray type</param>
        /// <param name="name">position name</param> 
        /// <param name="x">x-axis point</param>
        /// <param name="y">y-axis point</param>
        public PositionData(TrayOptions tray, string name, double x, double y)
        {
            Tray = tray;
            Name = name;
            Point = new Point(x, y);
        }

        private TrayOptions _tray;
        /// <summary>
        /// Gets and sets the associated tray type
        /// </summary>
        public TrayOptions Tray
        {
            get { return _tray; }
            set { _tray = value; }
        }

        private string _name;
        /// <summary>
        /// Gets and sets the position name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private Point _point;
        /// <summary>
        /// Gets and sets the position point
        /// </summary>
        public Point Point
        {
            get { return _point; }
            set { _point = value; }
        }
    }
}
