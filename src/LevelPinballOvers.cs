using System.Collections.Generic;

namespace pongxbox
{
    /// <summary>
    /// Hover objects of the pinball level: it has no over pictures
    /// </summary>
    class LevelPinballOvers : Overs
    {
        public LevelPinballOvers()
        {
            path = "Level/Pinball/";
            ball_overs = new List<DrawableObject>();
            // This runs last, after path and ball_overs are set, and uses the level content
            // manager.
            loadOvers(Game1.content_level);
        }
    }
}
