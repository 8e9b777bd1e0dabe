/*
 * Asks the ISM API whether it supports a named command by sending that name through the
 * Api2.SupportsCommand command.
 */
using System;
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink
{
    static class IIsmApiExtensionMethods
    {
        public static Boolean IsApiCommandSupported(this IIsmApi api, String command)
        {
            try
            {
                // Any exception, including a result that cannot be cast to Boolean, is reported as
                // unsupported.
                return (Boolean)api.Command("Api2.SupportsCommand", command);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
