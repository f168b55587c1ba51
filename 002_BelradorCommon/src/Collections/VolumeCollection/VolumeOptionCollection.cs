/*
 * Provides one shared list of eight VolumeTypes options: the seven Canister entries in the listed
 * order, then Custom. Each is named by GetDisplayName, and the list is built when the class's
 * static field is first initialised.
 */
using System.Collections.ObjectModel;
using Belrador.Common.Collections.VolumeCollection.Models;
using Belrador.Common.Enums;
using Belrador.Common.Extensions;

namespace Belrador.Common.Collections.VolumeCollection
{
   public static class VolumeOptionCollection
   {
      public static ObservableCollection<VolumeOption> VolumeOptions = GetVolumeOptions();

      /// <summary>
      /// The two-argument base constructor copies the display name into the menu item name as well.
      /// That matters because Equals and GetHashCode use the menu item name.
      /// </summary>
      private static VolumeOption GetVolumeOption(VolumeTypes volume)
      {
         return new VolumeOption(volume.GetDisplayName(), volume);
      }

      private static ObservableCollection<VolumeOption> GetVolumeOptions()
      {
         return new ObservableCollection<VolumeOption>
         {
            GetVolumeOption(VolumeTypes.Canister450mL),
            GetVolumeOption(VolumeTypes.Canister600mL),
            GetVolumeOption(VolumeTypes.Canister1_4L),
            GetVolumeOption(VolumeTypes.Canister2_7L),
            GetVolumeOption(VolumeTypes.Canister3_2L),
            GetVolumeOption(VolumeTypes.Canister6L),
            GetVolumeOption(VolumeTypes.Canister15L),
            GetVolumeOption(VolumeTypes.Custom)
         };
      }
   }
}
