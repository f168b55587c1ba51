/*
 * Represents a named point belonging to one tray type. The name, point and tray can only be set in
 * a constructor, so each instance keeps its values once built. The Clone overloads derive new
 * positions that keep the tray and either copy the name or prefix it, optionally shifting the
 * point. Equality ignores the point.
 */
using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
using System;
using System.Windows;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    public class Position : IEquatable<Position>, IPosition
    {
        string _name;
        Point _point;
        TrayOptions _tray;

        public Position(TrayOptions tray, string name, Point p)
        {
            Tray = tray;
            Name = name;
            Point = p;
        }
        public Position(TrayOptions tray, string name, double x, double y)
        {
            Tray = tray;
            Name = name;
            Point = new Point(x, y);
        }

        public string Name
        {
            get
            {
                return _name;
            }
            private set
            {
                _name = value;

            }
        }

        public string DisplayName
        {
            get
            {
                return Tray.GetDisplayName();

            }
        }
        public Point Point
        {
            get
            {
                return _point;
            }
            private set
            {
                _point = value;
            }
        }

        public TrayOptions Tray
        {
            get
            {
                return _tray;
            }
            private set
            {
                _tray = value;
            }
        }

        public Position Clone()
        {
            return new Position(Tray, Name, Point);
        }

        public Position Clone(string addedNamePrefix)
        {
            // The prefix goes in front of the name, e.g. prefix "A" on position "12" gives "A12".
            return new Position(Tray, string.Format("{0}{1}", addedNamePrefix, Name), Point);
        }

        public Position Clone(string addedNamePrefix, Point addOffset)
        {
            var point = Point;
            // Point is a value type, so Offset shifts only the local copy; e.g. (2.0, 3.0) with
            // offset (0.5, -1.0) gives (2.5, 2.0) and this position keeps its original point.
            point.Offset(addOffset.X, addOffset.Y);

            return new Position(Tray, string.Format("{0}{1}", addedNamePrefix, Name), point);
        }

        public bool Equals(Position other)
        {
            // Equality is by name and tray only, so a clone moved by an offset but keeping its
            // name still equals its source.
            if (Name == other.Name && Tray == other.Tray) return true;
            return false;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
