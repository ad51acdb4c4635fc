/*
 * One English category of animal words, all in capitals A to Z, from three to twelve letters long.
 */
using System.Collections.Generic;
using RALTABEX.Xamarin.WordSearch.Resources.Words.Interfaces;

namespace RALTABEX.Xamarin.WordSearch.Resources.Words.English
{
    public class AnimalsWordList : IEnglishWordList
    {
        /// <summary>
        /// A new list is built for each instance. Words longer than the board's maxWordLength are
        /// dropped by WordsProviderServiceBase.GetAllWords, and Distinct there counts a word shared
        /// with another category only once.
        /// </summary>
        public List<string> List { get; } = new List<string>
        {
                "CAT", "DOG", "COW", "PIG", "HEN", "OWL", "BAT", "ANT",
                "BEE", "FOX", "RAT", "EEL", "YAK", "ELK", "EMU", "APE",
                "BEAR", "DEER", "DUCK", "FROG", "GOAT", "HARE", "LION", "MOLE",
                "MULE", "SEAL", "SWAN", "TOAD", "WOLF", "CRAB", "MOTH", "WORM",
                "HORSE", "MOUSE", "SHEEP", "TIGER", "ZEBRA", "CAMEL", "EAGLE", "SHARK",
                "WHALE", "OTTER", "SNAKE", "LLAMA", "PANDA", "RABBIT", "DONKEY", "MONKEY",
                "PARROT", "TURTLE", "BEAVER", "FALCON", "JAGUAR", "LIZARD", "SPIDER", "GIRAFFE",
                "PENGUIN", "DOLPHIN", "HAMSTER", "LEOPARD", "OSTRICH", "PEACOCK", "SQUIRREL", "ELEPHANT",
                "KANGAROO", "ANTELOPE", "BUFFALO", "GORILLA", "HEDGEHOG", "FLAMINGO", "CROCODILE", "ALLIGATOR",
                "BUTTERFLY", "CHIMPANZEE", "RHINOCEROS", "HIPPOPOTAMUS", "GRASSHOPPER"
        };
    }
}
