/*
 * One English category of food words, in capitals A to Z only, from three to eleven letters long.
 */
using System.Collections.Generic;
using RALTABEX.Xamarin.WordSearch.Resources.Words.Interfaces;

namespace RALTABEX.Xamarin.WordSearch.Resources.Words.English
{
    public class FoodWordList : IEnglishWordList
    {
        /// <summary>
        /// The list is built anew for each instance, and GetRandomCategory hands out a copy, so a
        /// caller changing a category's words never alters these entries. Case does not matter
        /// here, because GetAllWords upper-cases every entry anyway.
        /// </summary>
        public List<string> List { get; } = new List<string>
        {
                "PIE", "JAM", "TEA", "EGG", "FIG", "NUT", "OAT", "PEA",
                "RYE", "YAM", "BUN", "CAKE", "CORN", "FISH", "MEAT", "MILK",
                "RICE", "SOUP", "TACO", "PEAR", "PLUM", "LIME", "KALE", "BEAN",
                "BREAD", "APPLE", "BACON", "CANDY", "GRAPE", "HONEY", "LEMON", "MANGO",
                "OLIVE", "PASTA", "PIZZA", "SALAD", "STEAK", "BUTTER", "CARROT", "CHEESE",
                "COOKIE", "GARLIC", "ONION", "PEPPER", "POTATO", "TOMATO", "BANANA", "CHERRY",
                "MUFFIN", "NOODLE", "OYSTER", "WAFFLE", "AVOCADO", "BROCCOLI", "CABBAGE", "LETTUCE",
                "MUSHROOM", "PANCAKE", "PEANUT", "PUMPKIN", "SAUSAGE", "SPINACH", "CUCUMBER", "DUMPLING",
                "PINEAPPLE", "CHOCOLATE", "BLUEBERRY", "CAULIFLOWER", "STRAWBERRY", "WATERMELON", "GINGERBREAD", "MARSHMALLOW"
        };
    }
}
