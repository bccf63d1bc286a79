/*
 * Checks LevelData's setters on a new instance, with no game running: Difficulty wraps around its
 * three values, while the level index and the ball count are clamped.
 */
using pongxbox;
using Xunit;

namespace BlurBall.Tests
{
    // The match settings that Menus.uLocal changes through LevelData.
    public class LevelDataTests
    {
        [Fact]
        public void DifficultyWrapsBothWays()
        {
            LevelData data = new LevelData();
            data.Difficulty = 3;
            Assert.Equal(0, data.Difficulty);
            data.Difficulty = -1;
            Assert.Equal(2, data.Difficulty);
        }

        [Fact]
        public void LevelIndexAndBallCountAreClamped()
        {
            LevelData data = new LevelData();
            data.setFileIndex = 9;
            // 9 is clamped to the last index, 6, named Pinball; below 0 gives 0.
            Assert.Equal(6, data.levelIndex);
            Assert.Equal("Pinball", data.levelName);
            data.setFileIndex = -2;
            Assert.Equal(0, data.levelIndex);
            data.ballCount = 50;
            Assert.Equal(data.maxBalls, data.ballCount);
        }
    }
}
