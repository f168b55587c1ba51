/*
 * Option for a VolumeTypes value that compares by content. Two options are equal when their menu
 * item names and values match. The hash combines the same two fields, so equal options hash alike.
 * The display name plays no part in either.
 */
using System;
using Belrador.Common.Collections.OptionModels;
using Belrador.Common.Enums;

namespace Belrador.Common.Collections.VolumeCollection.Models
{
   public class VolumeOption : OptionModelBase<VolumeTypes>, IEquatable<VolumeOption>
   {
      public VolumeOption()
      {
      }

      public VolumeOption(string displayName, VolumeTypes volumeValue) : base(displayName, volumeValue)
      {
      }

      public bool Equals(VolumeOption other)
      {
         if (ReferenceEquals(null, other)) return false;
         if (!string.Equals(MenuItemName, other.MenuItemName)) return false;
         if (Value != other.Value) return false;
         return true;
      }

      public override bool Equals(object obj)
      {
         if (ReferenceEquals(null, obj)) return false;
         if (ReferenceEquals(this, obj)) return true;
         // Requires the exact same runtime type, so an instance of a derived class never equals a
         // plain VolumeOption through this overload.
         if (obj.GetType() != GetType()) return false;
         return Equals(obj as VolumeOption);
      }

      public override int GetHashCode()
      {
         int hashCode = 13;
         // Starts from 13 and folds each field in by multiplying by 397 and XOR-ing. A null or
         // empty name contributes 0, so those two cases hash the same even though they compare
         // unequal.
         hashCode = (hashCode*397) ^ Value.GetHashCode();
         var menuItemHash = !string.IsNullOrEmpty(MenuItemName) ? MenuItemName.GetHashCode() : 0;
         hashCode = (hashCode * 397) ^ menuItemHash;
         return hashCode;
      }
   }
}
