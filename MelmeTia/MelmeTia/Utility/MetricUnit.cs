/*
 * Enumerations naming units of length, mass, mass per unit length and density; the two compound
 * enums pair each of kilogram, milligram, gram and pound with inch, metre, millimetre and
 * centimetre, in that order.
 */
namespace MelmeTia.Utility
{
    public enum e_UnitType
    {
        e_Inch,
        e_Millimeter,
        e_Centimeter,
        e_Meter
    }

    public enum e_UnitTypeMass
    {
        e_Miligram,
        e_Gram,
        e_Kilogram,
        e_Pounds
    }

    public enum e_UnitTypeMassPerUnitLength
    {
        /// <summary>
        /// e_Blank is 0, so an unassigned value reads as no unit here and in e_UnitTypeDensity,
        /// whereas e_UnitType and e_UnitTypeMass default to inch and milligram.
        /// </summary>
        e_Blank,
        e_kgPerInch,
        e_kgPerMetre,
        e_kgPerMilimetre,
        e_kgPerCentimetre,
        e_mgPerInch,
        e_mgPerMetre,
        e_mgPerMilimetre,
        e_mgPerCentimetre,
        e_gPerInch,
        e_gPerMetre,
        e_gPerMilimetre,
        e_gPerCentimetre,
        e_lbPerInch,
        e_lbPerMetre,
        e_lbPerMilimetre,
        e_lbPerCentimetre
        
    }

    public enum e_UnitTypeDensity
    {
        e_Blank,
        e_kgPerInchCube,
        e_kgPerMetreCube,
        e_kgPerMilimetreCube,
        e_kgPerCentimetreCube,
        e_mgPerInchCube,
        e_mgPerMetreCube,
        e_mgPerMilimetreCube,
        e_mgPerCentimetreCube,
        e_gPerInchCube,
        e_gPerMetreCube,
        e_gPerMilimetreCube,
        e_gPerCentimetreCube,
        e_lbPerInchCube,
        e_lbPerMetreCube,
        e_lbPerMilimetreCube,
        e_lbPerCentimetreCube
    }
}
