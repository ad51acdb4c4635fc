/*
 * Portuguese UI strings, picked by ResourceReaderService when the UI culture's two-letter code is
 * pt, covering the same 31 keys as the English set.
 */
using System.Collections.Generic;

namespace RALTABEX.Sudoku.Resources.Localizations
{
    public class PtLocalization : ILocalization
    {
        /// <summary>
        /// Add runs once per pair, so a duplicated key would throw ArgumentException on
        /// construction, and a missing key makes Get return the key itself. BeforeTime keeps the
        /// English order, with the {%number%} and {%time%} markers first and "atrás" after them.
        /// </summary>
        public Dictionary<string, string> GetDictionary { get; } = new Dictionary<string, string>
        {
            {"BeforeTime", "{%number%} {%time%} atrás" },
            {"Dark", "Baixa luminosidade" },
            {"Light", "Clássico" },
            {"Day", "dia" },
            {"Days", "dias" },
            {"Easy", "Fácil" },
            {"Expert", "Especialista" },
            {"GameSaved", "Jogo salvo" },
            {"Hard", "Difícil" },
            {"Hour", "hora" },
            {"Hours", "horas" },
            {"Medium", "Médio" },
            {"MinuteAgo", "um minuto atrás" },
            {"Minutes", "minutos" },
            {"Ok", "Ok" },
            {"SavedGames", "Jogos salvos" },
            {"Settings", "Configurações" },
            {"SuccessfullyCompleted", "Bem feito" },
            {"Theme", "Tema" },
            {"YourTime", "Seu tempo" },
            {"Display", "Exibir" },
            {"About", "Sobre" },
            {"ColorTheme", "Tema em cores" },
            {"ChooseColorTheme", "Escolher tema em cores." },

            {"PrivacyPolicy", "Política de Privacidade" },
            {"PrivacyPolicyDescription", "Informações sobre política de privacidade." },
            {"ShareApp", "Compartilhe o aplicativo" },
            {"ShareAppDescription", "Se você gosta deste jogo, pode compartilhá-lo com seus amigos e contatos." },
            {"MoreGames", "Mais aplicativos" },
            {"MoreGamesDescription", "Confira nossos outros aplicativos gratuitos." },
            {"DownloadAppFromGooglePlay", "Faça o download do aplicativo no Google Play" },
        };
    }
}
