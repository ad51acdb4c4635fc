/*
 * Spanish UI strings, picked by ResourceReaderService when the UI culture's two-letter code is es,
 * covering the same 31 keys as the English set.
 */
using System.Collections.Generic;

namespace RALTABEX.Sudoku.Resources.Localizations
{
    public class EsLocalization : ILocalization
    {
        /// <summary>
        /// A repeated key here would make Add throw ArgumentException on construction, and a key
        /// left out makes Get return the key name itself. In BeforeTime, "Hace" comes before the
        /// {%number%} and {%time%} markers, unlike the English order.
        /// </summary>
        public Dictionary<string, string> GetDictionary { get; } = new Dictionary<string, string>
        {
            {"BeforeTime", "Hace {%number%} {%time%}" },
            {"Dark", "Oscuro" },
            {"Light", "Claro" },
            {"Day", "día" },
            {"Days", "días" },
            {"Easy", "Fácil" },
            {"Expert", "Experto" },
            {"GameSaved", "Juego guardado" },
            {"Hard", "Difícil" },
            {"Hour", "hora" },
            {"Hours", "horas" },
            {"Medium", "Medio" },
            {"MinuteAgo", "Hace un minuto" },
            {"Minutes", "minutos" },
            {"Ok", "Ok" },
            {"SavedGames", "Partidas guardadas" },
            {"Settings", "Configuraciones" },
            {"SuccessfullyCompleted", "Bien hecho" },
            {"Theme", "Modo" },
            {"YourTime", "Su tiempo" },
            {"Display", "Pantalla" },
            {"About", "Acerca de" },
            {"ColorTheme", "Tema de color" },
            {"ChooseColorTheme", "Seleccionar un tema de color." },

            {"PrivacyPolicy", "Política de Privacidad" },
            {"PrivacyPolicyDescription", "Información de la política de privacidad" },
            {"ShareApp", "Compartir aplicación" },
            {"ShareAppDescription", "Si te gusta este juego, puedes compartirlo con tus amigos y contactos." },
            {"MoreGames", "Más juegos" },
            {"MoreGamesDescription", "Mira nuestros otros juegos gratis." },
            {"DownloadAppFromGooglePlay", "Descargue la aplicación desde Google Play" },
        };
    }
}
