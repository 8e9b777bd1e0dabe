/*
 * Six read/write flags: a TopStart and a BotEnd value for each of the Tor, MajAxisBend and
 * MinAxisBend groups.
 */
namespace Bentley.IsmRssLink
{
    internal interface IRssCurveMemberFixities
    {
        bool TorFixedTopStart { get; set; }
        bool TorFixedBotEnd { get; set; }

        bool MajAxisBendFixedTopStart { get; set; }
        bool MajAxisBendFixedBotEnd { get; set; }

        bool MinAxisBendFixedTopStart { get; set; }
        bool MinAxisBendFixedBotEnd { get; set; }
    }
}
