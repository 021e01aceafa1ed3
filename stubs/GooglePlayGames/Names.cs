// Stand-in for the Google Play Games plugin's types that this game's plugin files name and do not
// hold: named only, or (Misc.CheckNotNull) with the one member they call.
using System;

namespace GooglePlayGames.BasicApi
{
    public interface OnStateLoadedListener { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }

    public class TurnBasedMatch { }
}

namespace GooglePlayGames.OurUtils
{
    public static class Misc
    {
        public static T CheckNotNull<T>(T value)
        {
            if (value == null) throw new ArgumentNullException();
            return value;
        }
    }
}
