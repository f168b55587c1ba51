/*
 * Maps each VolumeTypes canister value to a display label and to a volume in milliliters. The two
 * public volume methods both go through GetMilliliters, which picks one of two switch tables. The
 * masked table returns the nominal volume that matches the label. The true table differs only for
 * Canister1_4L and Canister3_2L. Both tables return 0.0 for Custom and for any unlisted value.
 */
using Belrador.Common.Enums;

namespace Belrador.Common.Extensions
{




    public static class VolumeTypesExtensions
    {




        /// <summary>
        /// Unlisted values fall to "Error" rather than throwing, so a new enum member shows "Error"
        /// until a case is added here.
        /// </summary>
        public static string GetDisplayName(this VolumeTypes volume)
        {
            switch (volume)
            {
                case VolumeTypes.Canister450mL:
                    return "450 mL";
                case VolumeTypes.Canister600mL:
                    return "600 mL";
                case VolumeTypes.Canister1L:
                    return "1 Liter";
                case VolumeTypes.Canister1_4L:
                    return "1.4 Liter";
                case VolumeTypes.Canister2_7L:
                    return "2.7 Liter";
                case VolumeTypes.Canister3_2L:
                    return "3.2 Liter";
                case VolumeTypes.Canister6L:
                    return "6 Liter";
                case VolumeTypes.Canister15L:
                    return "15 Liter";
                case VolumeTypes.Custom:
                    return "Custom";
                default:
                    return "Error";
            }
        }


        /// <summary>
        /// Only Custom returns true; every canister size and any unlisted value return false.
        /// </summary>
        public static bool IsCustom( this VolumeTypes volume)
        {
            if( volume == VolumeTypes.Custom)
                return true;


            return false;
        }


        /// <summary>
        /// Returns the nominal figure matching the label; for example, Canister1_4L gives 1400.
        /// </summary>
        public static double GetMaskedVolumeML(this VolumeTypes volume)
        {
            return volume.GetMilliliters(true, false);
        }

        /// <summary>
        /// Matches the masked figure except that Canister1_4L gives 1290 instead of 1400.
        /// Canister3_2L gives 3000, or 2890 when useActual3200Volume is true.
        /// </summary>
        public static double GetTrueVolumeML( this VolumeTypes volume, bool useActual3200Volume = false)
        {
            return volume.GetMilliliters(false,useActual3200Volume);
        }

        private static double GetMaskedVolumeMLInternal(this VolumeTypes volume)
        {
            switch (volume)
            {


                case VolumeTypes.Canister450mL:
                    return 450.0;
                case VolumeTypes.Canister600mL:
                    return 600.0;
                case VolumeTypes.Canister1L:
                    return 1000.0;
                case VolumeTypes.Canister1_4L:
                    return 1400;
                case VolumeTypes.Canister2_7L:
                    return 2700.0;
                case VolumeTypes.Canister3_2L:
                    return 3200.0;
                case VolumeTypes.Canister6L:
                    return 6000.0;
                case VolumeTypes.Canister15L:
                    return 15000.0;
                // Custom falls here too, so it yields 0.0, as it does in GetTrueVolumeMLInternal.
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// When isMasked is true, useActual3200Volume is ignored.
        /// </summary>
        private static double GetMilliliters(this VolumeTypes volume, bool isMasked, bool useActual3200Volume)
        {
            if (isMasked)
                return volume.GetMaskedVolumeMLInternal();

            return volume.GetTrueVolumeMLInternal(useActual3200Volume);
        }


        private static double GetTrueVolumeMLInternal(this VolumeTypes volume, bool useActual3200Volume = false)
        {

            switch (volume)
            {


                case VolumeTypes.Canister450mL:
                    return 450.0;
                case VolumeTypes.Canister600mL:
                    return 600.0;
                case VolumeTypes.Canister1L:
                    return 1000.0;
                case VolumeTypes.Canister1_4L:

                    return 1290;

                case VolumeTypes.Canister2_7L:
                    return 2700.0;
                case VolumeTypes.Canister3_2L:
                    // This is the only case that reads the flag.
                    if(useActual3200Volume)
                        return 2890;

                    return 3000.0;
                case VolumeTypes.Canister6L:
                    return 6000.0;
                case VolumeTypes.Canister15L:
                    return 15000.0;
                default:
                    return 0.0;
            }
        }
    }
}
