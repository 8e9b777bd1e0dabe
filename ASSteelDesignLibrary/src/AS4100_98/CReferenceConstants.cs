namespace AS4100_98
{
    /// <summary>
    /// Integer ids stand for clause references stored with results; each value must stay unique, so
    /// a new entry needs an unused number.
    /// </summary>
    public static class CReferenceConstants
    {
        //Table SS 1.1 - Table of Cross-references
        //Table 5.2 - Net effective area
        //Clause 5.2.2
        public const int T_5_2   = 100;
        /// <summary>
        /// Numbers are grouped in hundreds per clause family: 100 net area, 200 bending, 300
        /// combined, 400 effective length, 500 ties, 600 loads, 700 buckling.
        /// </summary>
        public const int CL_5_2_2 = 101;

        //Clause 5.3 - Member subject to bending  
        
        //Clause 5.3.1(2)                                                             
        public const int CL_5_1 = 200;
        
        //Clause 5.3.2.1(1)                                                                                                   
        public const int CL_5_2_1 = 201;

        //Clause 5.3.2.3(2)                                                                                                   
        public const int CL_5_2_3 = 202;
 
        //Clause 5.3.2.4                                                                                                    
        public const int CL_5_2_4 = 203;
        
        //Clause 5.3.2.5(1)                                                                                                   
        public const int CL_5_2_5 = 204;
        
        //Clause 5.3.2.4(2)
        public const int CL_5_3_2_4 = 205;
        //Clause 5.3.2.4 (a)
        public const int CL_5_3_2_4_a = 221;
        //Clause 5.3.2.4 (b)
        public const int CL_5_3_2_4_b = 222;
        //Clause 5.3.2.4 (c)
        public const int CL_5_3_2_4_c = 223;
        //Clause 5.3.2.4 (d)
        public const int CL_5_3_2_4_d = 224;
        //Clause 5.3.2.4 (e)
        public const int CL_5_3_2_4_e = 225;

        //Clause 5.6 - Restraint against lateral buckling
        //Clause 5.6.1.1(2)
        public const int CL_5_6_1 = 206;

        //Clause 5.6.1.1(3)
        public const int CL_5_6_1_1 = 207;

        //Clause 5.6.1.1(3) (b) (ii)
        public const int CL_5_6_1_1_b_ii = 220;

        //Clause 5.6.1.2(2)
        public const int CL_5_6_1_1_2 = 208;

        //Clause 5.6.1.2(2)
        public const int CL_5_6_1_1_3 = 209;

        //Clause 5.6.1.2(1)
        public const int CL_5_6_1_2 = 210;

        //Table 5.6.2 - Stability coefficient base on load factor – segment without intermediate supports
        public const int CL_5_6_1_2_1 = 211;
        /// <summary>
        /// Several names here differ from the clause in the comment above; the value, not the name,
        /// is what gets stored.
        /// </summary>
        public const int CL_5_6_2 = 212;
        public const int T_5_6_2 = 213;

        //Table 5.6.3(1) - Restraint condition correction factor for distributed loading of segment
        public const int CL_5_6_3 = 214;
        /// <summary>
        /// Three tables share one group and are told apart only by their values.
        /// </summary>
        public const int T_5_6_3_1 = 215;
        public const int T_5_6_3_2 = 216;
        public const int T_5_6_3_3 = 217;
        //Clause 5.6.3(2) (g)(ii)
        public const int T_6_3_3_1 = 218;
        //Clause 5.6.3(2) (h)(ii)
        public const int T_6_3_3_2 = 219;

        //Cl. 5.12.3(3)
        public const int CL_5_12_3 = 308;

        //Clause 5.3.2.4(2) (a) to (e)
        //Cl. 5.11.5.2(1) (i)
        public const int CL_5_11_5_2_i = 309;

        //Clause 5.11 - Members subject to combined actions

        //Clause 5.11.1
        public const int CL_5_11_1 = 300;

        //Clause 5.11.2
        public const int CL_5_11_2 = 301;

        //Clause 5.11.3
        public const int CL_5_11_3 = 302;

        //Clause 5.11.4
        public const int CL_5_11_4 = 303;

        //Clause 5.11.5.1
        public const int CL_5_11_5_1 = 304;

        //Clause 5.11.5.2
        public const int CL_5_11_5_2 = 305;

        //Clause 5.11.5.2(a)
        public const int CL_5_11_5_2_a = 306;

        //Clause 5.11.5.2(b)
        public const int CL_5_11_5_2_b = 307;



        //Clause 7 - Assessment of effective lenghs
        //Cl. 7.1.1(3) - Sway members
        public const int CL_7_1 = 400;

        //Cl. 7.1.2(2) - non-sway frames
        public const int CL_7_2 = 401;

        //Cl. 6 - Ties
        //Cl. 6.1
        public const int CL_6_1 = 500;

        //Cl. 6.2.1(3)
        public const int CL_6_2_1 = 501;

        //Cl. 6.2.2
        public const int CL_6_2_2 = 502;

        //Cl. 6.2.4
        public const int CL_6_2_4 = 503;

        //Cl. 6.3.2(2)
        public const int CL_6_3_2 = 504;

        //Cl. 6.3.3
        public const int CL_6_3_3 = 505;

        //Cl. 6.3.4
        public const int CL_6_3_4 = 506;

        //Table 6.2.4 - Slenderness restrictions for ties
        public const int T_6_2_4 = 507;

        //Cl. 4.4.2(2)
        //Safety factors, limit states and structural robustness
        //Cl. 4.4.2(2)
        // - Dead load
        // - Live load
        // - Wind load
        public const int CL_4_4_2_2 = 600;

        //Cl. 4.4.2(3)
        // - Combinations of dead load and earth, wind liquid pressure and forces in restraints
        public const int CL_4_4_2_3 = 601;

        //Cl. 4.6.2 - Design life
        public const int CL_4_6_2 = 602;


        //Cl. 8.3.2 - Strength Factor for buckling
        public const int CL_8_3_2 = 700;

        //Cl. 8.3.2(a)
        public const int CL_8_3_2_a = 701;

        //Cl. 8.3.2(b)
        public const int CL_8_3_2_b = 702;

        //Cl. 8.3.3 - Flange outstand
        public const int CL_8_3_3 = 703;

        //Cl. 8.3.3(a)
        public const int CL_8_3_3_a = 704;

        //Cl. 8.3.3(b)
        public const int CL_8_3_3_b = 705;

        //Cl. 8.3.4
        public const int CL_8_3_4 = 706;

        //Cl. 8.3.4(a)
        public const int CL_8_3_4_a = 707;
        
        //Cl. 8.3.4(b)
        public const int CL_8_3_4_b =708;

        //Cl. 8.4.2(2)
        //Combined Actions
        public const int CL_8_4_2_2 = 709;

        //Cl. 8.4.4(1)
        //Compression and bending
        public const int CL_8_4_4_1 = 710;

        //Cl. 8.4.4(2)
        //Compression and bending
        public const int CL_8_4_4_2 = 711;

        //Cl. 8.4.5(1)
        //Web Shear
        public const int CL_8_4_5_1 = 712;
    }
}
