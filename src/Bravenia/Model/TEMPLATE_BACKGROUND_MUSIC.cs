/*
 * Three background-music choices for a template, with NO_MUSIC as the default 0.
 */
using System.Windows;
using System.Windows.Controls;

namespace Bravenia.Model
{
    #region enumerate BG music

    public enum TEMPLATE_BACKGROUND_MUSIC
    {
        NO_MUSIC = 0,
        DEFAULT_MUSIC,
        SPECIFY_MUSIC
    };
    #endregion
}
