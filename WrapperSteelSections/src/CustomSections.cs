/*
 * Exposes the library's static custom-section factories to COM clients as instance methods of one
 * registered class. Each method passes its arguments unchanged to the matching
 * SteelSectionsLibrary.CustomSections method. It then returns the result wrapped in a new
 * CISectionCustom, or null when the library returned null. The class holds no fields, so every
 * instance behaves the same and calls can come in any order. Any checks on names or dimensions,
 * and any exceptions they raise, come from the library side.
 */
namespace WrapperSteelSections
{
    using System;

    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid and ProgId fix the COM class identity and the name clients use to create the class.
    /// AutoDual gives it a class interface callable both early-bound and through IDispatch.
    /// Changing the Guid, the ProgId or the order of methods changes what registered clients see.
    /// </summary>
    [Guid("BE15DA1E-F33F-4F70-ABE3-245AB58B9419")]
    [ProgId("WrapperSteelSections.CustomSections")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public  class CustomSections
    {
         /// <summary>
         /// The only factory that takes a section type. The cast passes the wrapper ESectionType by
         /// numeric value, so wrapper value 1 arrives as library value 1. Name and BuiltUp are
         /// forwarded as given.
         /// </summary>
         public  ISectionCustom CreateCustom(string Name, bool BuiltUp, ESectionType Type) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateCustom(Name, BuiltUp, (SteelSectionsLibrary.ESectionType)Type);

            // A null result is returned as null rather than wrapped, so COM callers can test for
            // nothing instead of receiving a wrapper over null.
            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         /// <summary>
         /// The factories from here on share one shape: forward, test for null, wrap. Each call
         /// makes a new wrapper, so two calls give two wrapper objects even if the library returns
         /// the same section.
         /// </summary>
         public  ISectionCustom CreateRectSolid(string Name, double B, double D) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateRectSolid(Name, B, D);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         public  ISectionCustom CreateSectionI(string Name, double d, double bf, double tw, double tf) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateSectionI(Name, d, bf, tw, tf);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         /// <summary>
         /// The argument order is d, tw, then bfTop, bfBot, tfTop, tfBot. This differs from
         /// CreateSectionI, where bf comes before tw.
         /// </summary>
         public  ISectionCustom CreateBuiltUpI(string Name, double d, double tw, double bfTop, double bfBot, double tfTop, double tfBot) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateBuiltUpI(Name, d, tw, bfTop, bfBot, tfTop, tfBot);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         public  ISectionCustom CreateC(string Name, double d, double bf, double tw, double tf) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateC(Name, d, bf, tw, tf);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         /// <summary>
         /// Takes the CreateSectionI dimensions plus s, which is forwarded last.
         /// </summary>
         public  ISectionCustom CreateI2C(string Name, double d, double bf, double tw, double tf, double s) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateI2C(Name, d, bf, tw, tf, s);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         /// <summary>
         /// a, b, s and t go through in the same order, and no dimension is derived here.
         /// </summary>
         public  ISectionCustom CreateT2L(string Name, double a, double b, double s, double t) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateT2L(Name, a, b, s, t);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         /// <summary>
         /// Only a and t are passed; unlike CreateT2L, there is no b or s.
         /// </summary>
         public  ISectionCustom CreateX2L(string Name, double a, double t) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateX2L(Name, a, t);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         public  ISectionCustom CreateISV(string Name, double bf, double tw, double tf) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateISV(Name, bf, tw, tf);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         public  ISectionCustom CreateLU(string Name, double a, double b, double t) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateLU(Name, a, b, t);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         /// <summary>
         /// Same parameters as CreateColdFormedPipe further down, but forwards to the library's
         /// CreatePipe.
         /// </summary>
         public  ISectionCustom CreatePipe(string Name, double D, double t) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreatePipe(Name, D, t);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         /// <summary>
         /// Takes a single dimension, D, the fewest of any factory besides Name.
         /// </summary>
         public  ISectionCustom CreateCirc(string Name, double D) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateCirc(Name, D);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         public  ISectionCustom CreateSPCa(string Name, double b, double b2, double d) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateSPCa(Name, b, b2, d);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         /// <summary>
         /// Smooth is the only bool besides BuiltUp in CreateCustom, and it passes through
         /// unchanged.
         /// </summary>
         public  ISectionCustom CreateHSSRect(string Name, double B, double D, double t, bool Smooth) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateHSSRect(Name, B, D, t, Smooth);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         public  ISectionCustom CreateWT(string Name, double d, double bf, double tw, double tf) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateWT(Name, d, bf, tw, tf);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         /// <summary>
         /// The longest parameter list. All nine arguments, Name included, keep their order, with d
         /// before dBot and tw before twBot.
         /// </summary>
         public  ISectionCustom CreateBuiltUpHaunchedI(string Name, double d, double dBot, double tw, double twBot, double bfTop, double bfBot, double tfTop, double tfBot) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateBuiltUpHaunchedI(Name, d, dBot, tw, twBot, bfTop, bfBot, tfTop, tfBot);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         /// <summary>
         /// From here to CreateColdFormedFurring, each cold-formed factory ends with r then t.
         /// Those that take a pass it before B and D.
         /// </summary>
         public  ISectionCustom CreateColdFormedLS(string Name, double a, double B, double D, double r, double t) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateColdFormedLS(Name, a, B, D, r, t);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         public  ISectionCustom CreateColdFormedLU(string Name, double B, double D, double r, double t) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateColdFormedLU(Name, B, D, r, t);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         public  ISectionCustom CreateColdFormedZU(string Name, double B, double D, double r, double t) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateColdFormedZU(Name, B, D, r, t);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         public  ISectionCustom CreateColdFormedZS(string Name, double a, double B, double D, double r, double t) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateColdFormedZS(Name, a, B, D, r, t);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         public  ISectionCustom CreateColdFormedCS(string Name, double a, double B, double D, double r, double t) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateColdFormedCS(Name, a, B, D, r, t);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         public  ISectionCustom CreateColdFormedCU(string Name, double B, double D, double r, double t) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateColdFormedCU(Name, B, D, r, t);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         public  ISectionCustom CreateColdFormedHU(string Name, double a, double B, double D, double r, double t) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateColdFormedHU(Name, a, B, D, r, t);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         /// <summary>
         /// c is the one extra value, placed between D and r in the forwarded call.
         /// </summary>
         public  ISectionCustom CreateColdFormedFurring(string Name, double a, double B, double D, double c, double r, double t) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateColdFormedFurring(Name, a, B, D, c, r, t);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         /// <summary>
         /// The cover-plate values follow the four CreateSectionI dimensions in the order b1, t1,
         /// b2, t2.
         /// </summary>
         public  ISectionCustom CreateSectionIWithCoverPlates(string Name, double d, double bf, double tw, double tf, double b1, double t1, double b2, double t2) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateSectionIWithCoverPlates(Name, d, bf, tw, tf, b1, t1, b2, t2);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         /// <summary>
         /// Takes its name as lowercase name, like CreateColdFormedBox, and forwards it the same
         /// way as Name elsewhere.
         /// </summary>
         public  ISectionCustom CreateColdFormedPipe(string name, double D, double t) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateColdFormedPipe(name, D, t);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }

         /// <summary>
         /// Takes a and a lowercase b, then r and t, unlike the B and D pairs above.
         /// </summary>
         public  ISectionCustom CreateColdFormedBox(string name, double a, double b, double r, double t) {
            SteelSectionsLibrary.ISectionCustom AnyReturn = SteelSectionsLibrary.CustomSections.CreateColdFormedBox(name, a, b, r, t);

            if (AnyReturn ==  null) {
               return null;
            }
            return new CISectionCustom(AnyReturn);
         }
    }
}
