/*
 * Pairs tapered-member criteria with a Design call that turns the given forces into member design
 * results. GetInterface stays hidden from COM.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    [Guid("347614D6-0984-4E7A-8AA0-E17ADBE681F2")]
    public interface ITaperedMemberDesign
    {
        ITaperedMemberDesignCriteria Criteria { get; }

        [ComVisible(false)]
        AS4100_98.ITaperedMemberDesign GetInterface();

        IMemberDesignResults Design(IForces Forces);
    }
}
