/*
 * The other part of LanguageDatabase: its static constructor fills the nine tables with the menu
 * keys that the labels show, each with its text in that table's language.
 */
using System.Collections.Generic;

public static partial class LanguageDatabase
{
    static LanguageDatabase()
    {
        portuguese = new Dictionary<string, string> { { "menu_play", "Jogar" }, { "menu_options", "Opções" }, { "menu_quit", "Sair" } };
        english = new Dictionary<string, string> { { "menu_play", "Play" }, { "menu_options", "Options" }, { "menu_quit", "Quit" } };
        spanish = new Dictionary<string, string> { { "menu_play", "Jugar" }, { "menu_options", "Opciones" }, { "menu_quit", "Salir" } };
        russian = new Dictionary<string, string> { { "menu_play", "Играть" }, { "menu_options", "Настройки" }, { "menu_quit", "Выход" } };
        chinese = new Dictionary<string, string> { { "menu_play", "開始遊戲" }, { "menu_options", "選項" }, { "menu_quit", "離開" } };
        chineseSP = new Dictionary<string, string> { { "menu_play", "开始游戏" }, { "menu_options", "选项" }, { "menu_quit", "退出" } };
        japanese = new Dictionary<string, string> { { "menu_play", "プレイ" }, { "menu_options", "オプション" }, { "menu_quit", "終了" } };
        korean = new Dictionary<string, string> { { "menu_play", "플레이" }, { "menu_options", "옵션" }, { "menu_quit", "종료" } };
        french = new Dictionary<string, string> { { "menu_play", "Jouer" }, { "menu_options", "Options" }, { "menu_quit", "Quitter" } };
    }
}
