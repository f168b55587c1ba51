/*
 * Canister sizes plus Custom; the members after Error take implicit values 1 through 9 in
 * declaration order.
 */
namespace Belrador.Common.Enums {
    public enum VolumeTypes {
        Error = 0,
        Canister450mL,
        Canister600mL,
        Canister1L,
        Canister1_4L,
        Canister2_7L,
        Canister3_2L,
        Canister6L,
        Canister15L,
        Custom
    }
}
