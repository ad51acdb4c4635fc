/*
 * One English category of nature words, in capitals A to Z, from three to thirteen letters long.
 */
using System.Collections.Generic;
using RALTABEX.Xamarin.WordSearch.Resources.Words.Interfaces;

namespace RALTABEX.Xamarin.WordSearch.Resources.Words.English
{
    public class NatureWordList : IEnglishWordList
    {
        /// <summary>
        /// GetAllWords keeps only words no longer than its maxWordLength. Long entries such as
        /// CONSTELLATION therefore appear only on boards that allow thirteen letters, and any entry
        /// with a space or another non-letter would be dropped there too.
        /// </summary>
        public List<string> List { get; } = new List<string>
        {
                "SUN", "SKY", "SEA", "BAY", "DEW", "ICE", "FOG", "MUD",
                "OAK", "ELM", "IVY", "AIR", "HAY", "LOG", "BOG", "GEM",
                "RAIN", "SNOW", "WIND", "LAKE", "HILL", "TREE", "LEAF", "ROCK",
                "SAND", "WAVE", "MIST", "CAVE", "MOSS", "FERN", "POND", "ROSE",
                "STAR", "MOON", "CLOUD", "RIVER", "STORM", "STONE", "FIELD", "BEACH",
                "CORAL", "PLANT", "GRASS", "OCEAN", "FLOWER", "FOREST", "CANYON", "VALLEY",
                "MEADOW", "ISLAND", "DESERT", "GLACIER", "VOLCANO", "THUNDER", "RAINBOW", "WEATHER",
                "SUNSET", "BLOSSOM", "MOUNTAIN", "WATERFALL", "LIGHTNING", "HURRICANE", "SUNFLOWER", "EARTHQUAKE",
                "WILDERNESS", "RAINFOREST", "ATMOSPHERE", "EVERGREEN", "SNOWFLAKE", "THUNDERSTORM", "CONSTELLATION"
        };
    }
}
