/*
 * Shear capacities as r and t pairs of Vv and PhiVv lists, on top of ICapacities.
 */
using SteelDesignLibrary;

namespace AS4100_98
{
    public interface IShearCapacities : SteelDesignLibrary.ICapacities
    {
        SteelDesignLibrary.ICapacityList Vvr { get;  }
        SteelDesignLibrary.ICapacityList PhiVvr { get;  }
        SteelDesignLibrary.ICapacityList Vvt { get;  }
        SteelDesignLibrary.ICapacityList PhiVvt { get;  }
    }
}
