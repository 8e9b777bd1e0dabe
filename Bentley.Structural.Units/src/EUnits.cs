namespace Bentley.Structural.Units
{
    public enum EUnits
    {
        /// <summary>
        /// Each member names a force unit and a length unit written as "force_length", matching the
        /// comment beside it.
        /// </summary>
        ton_m, // t m
        kg_m, // kg m
        ton_cm, // t cm
        kg_cm, // kg cm
        kip_ft, // kip ft
        lb_ft, // lb ft
        kip_in, // kip in
        lb_in, // lb in
        kN_m, // kN m
        N_m, // N m
        kN_mm, // kN mm
        N_mm, // N mm
    }
}
