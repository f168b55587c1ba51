/*
 * Holds fixed volumes as double constants, named in milliliters or cc, for canisters, fittings and
 * assemblies. Because they are const, other assemblies copy the values in at build time and must
 * be rebuilt when one changes.
 */
namespace Belrador.Common.Constants {
    public static class VolumeConstants {
        #region Canisters
        public const double VOLUME_ML_450ML_CANISTER = 450.0;

        public const double VOLUME_600CC = 600.0;

        public const double VOLUME_ML_1L_CANISTER = 1000.0;

        #region 1.4L Canisters
        /// <summary>
        /// The 1.4L canister has two distinct values, 1400 for MASKED and 1290 for TRUE, so callers
        /// must pick the constant they mean.
        /// </summary>
        public const double VOLUME_ML_1DOT4L_CANISTER_MASKED = 1400.0;

        public const double VOLUME_ML_1DOT4L_CANISTER_TRUE = 1290.0;
        #endregion 1.4L Canisters

        public const double VOLUME_ML_2DOT7L_CANISTER = 2700.0;

        #region 3.2L Canisters
        /// <summary>
        /// The 3.2L canister has three distinct values (3200, 3000 and 2890), and swapping one for
        /// another changes any volume computed from it.
        /// </summary>
        public const double VOLUME_ML_3DOT2L_CANISTER_MASKED = 3200.0;

        public const double VOLUME_ML_3DOT2L_CANISTER_TRUE = 3000.0;

        public const double VOLUME_ML_3DOT2L_CANISTER_ACTUAL = 2890.0;
        #endregion 3.2L Canisters

        public const double VOLUME_ML_6L_CANISTER = 6000.0;
        #endregion Canisters

        #region Other
        public const double VOLUME_100CC = 97.0;

        /// <summary>
        /// Equal to VOLUME_600CC; both hold 600.0.
        /// </summary>
        public const double VOLUME_ML_600ML_CANISTER = 600.0;

        public const double VOLUME_ML_MICRO_QT = 0.2;

        public const double VOLUME_ML_15L_CANISTER = 15000.0;
        #endregion Other

        #region Assemblies
        /// <summary>
        /// Assembly volumes are small values, from 2.0 to 7.0.
        /// </summary>
        public const double VOLUME_ML_ASSEMBLY_FLOWPROFESSOR_MANIFOLD_ONLY = 2.0;

        public const double VOLUME_ML_ASSEMBLY_FLOWPROFESSOR_CHAMELEON = 4.2;

        public const double VOLUME_ML_ASSEMBLY_FLOWPROFESSOR_CS1200 = 4.3;

        public const double VOLUME_ML_ASSEMBLY_FLOWPROFESSOR_CS1200P = 4.5;

        public const double VOLUME_ML_ASSEMBLY_1900_CH_1_1_POSITION = 7.0;

        public const double VOLUME_ML_ASSEMBLY_1900_CH_1_8_Position = 4.1;

        public const double VOLUME_ML_ASSEMBLY_1900_CH_2_1_POSITION = 4.6;
        #endregion Assemblies

        #region Unknown
        public const double VOLUME_ML_OTHER_BRAND = 5.4;

        public const double VOLUME_ML_SUPERLOK_QUARTER_INCH_FITTING_TO_QUARTER_INCH_TUBE = 0.4;
        #endregion Unknown
    }
}
