/*
 * Frame categories that the seismic results branch on. Values follow the declared order, starting
 * at eOMF = 0.
 */
using System;
using System.Runtime.InteropServices;

namespace AISCSteelDesign
{
    namespace AISC341_05
    {
        [
        ComVisible(true),
        Guid("1EC52DB0-DEFA-41e4-B6B0-5DD85050757B")
        ]
        public enum EFrameType
        {
            eOMF, eIMF, eSMF, eR3
        }
    }
}
