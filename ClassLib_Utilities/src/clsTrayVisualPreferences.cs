/*
 * Holds three colour sets (A, B and C), each with one colour per tray, and TabPreference picks
 * which set is used. The Current properties return the chosen set's colour for a tray. Under
 * NoTabsNoColor, or any preference not listed, they return SystemColors.HotTrack instead. The
 * Method properties match the Current ones except under INIColorsA, where every tray gets
 * SystemColors.ActiveCaption.
 */
using System.Drawing;

namespace ClassLib_Utilities
{
   public class clsTrayVisualPreferences
   {
      /// <summary>
      /// The default preference selects no set, so the White colours below go unused until this
      /// value changes.
      /// </summary>
      public TabPreferences TabPreference { get; set; } = TabPreferences.NoTabsNoColor;

      /// <summary>
      /// Set A colours are never returned by the Method properties, because those return
      /// ActiveCaption under INIColorsA.
      /// </summary>
      public Color Tray1ColorA { get; set; } = Color.White;
      public Color Tray2ColorA { get; set; } = Color.White;
      public Color Tray3ColorA { get; set; } = Color.White;

      public Color Tray1ColorB { get; set; } = Color.White;
      public Color Tray2ColorB { get; set; } = Color.White;
      public Color Tray3ColorB { get; set; } = Color.White;

      public Color Tray1ColorC { get; set; } = Color.White;
      public Color Tray2ColorC { get; set; } = Color.White;
      public Color Tray3ColorC { get; set; } = Color.White;

      public Color CurrentTray1Color { get { return GetCurrentTray1Color(); } }

      public Color CurrentTray2Color { get { return GetCurrentTray2Color(); } }

      public Color CurrentTray3Color { get { return GetCurrentTray3Color(); } }

      /// <summary>
      /// With INIColorsB this returns Tray1ColorB, the same as CurrentTray1Color; with INIColorsA
      /// it returns ActiveCaption while CurrentTray1Color returns Tray1ColorA.
      /// </summary>
      public Color CurrentTray1MethodColor
      {
         get
         {
            if (TabPreference == TabPreferences.INIColorsA) return SystemColors.ActiveCaption;
            else return GetCurrentTray1Color();
         }
      }

      public Color CurrentTray2MethodColor
      {
         get
         {
            if (TabPreference == TabPreferences.INIColorsA) return SystemColors.ActiveCaption;
            else return GetCurrentTray2Color();
         }
      }

      public Color CurrentTray3MethodColor
      {
         get
         {
            if (TabPreference == TabPreferences.INIColorsA) return SystemColors.ActiveCaption;
            else return GetCurrentTray3Color();
         }
      }

      /// <summary>
      /// The three Get methods differ only in which tray's fields they read, so a new preference
      /// value has to be added to all three.
      /// </summary>
      private Color GetCurrentTray1Color()
      {
         switch (TabPreference)
         {
            case TabPreferences.INIColorsA:
               return Tray1ColorA;

            case TabPreferences.INIColorsB:
               return Tray1ColorB;

            case TabPreferences.INIColorsC:
               return Tray1ColorC;

            // Listed explicitly, but it gives the same result as default.
            case TabPreferences.NoTabsNoColor:
               return SystemColors.HotTrack;

            default:
               return SystemColors.HotTrack;
         }
      }

      private Color GetCurrentTray2Color()
      {
         switch (TabPreference)
         {
            case TabPreferences.INIColorsA:
               return Tray2ColorA;

            case TabPreferences.INIColorsB:
               return Tray2ColorB;

            case TabPreferences.INIColorsC:
               return Tray2ColorC;

            case TabPreferences.NoTabsNoColor:
               return SystemColors.HotTrack;

            default:
               return SystemColors.HotTrack;
         }
      }

      private Color GetCurrentTray3Color()
      {
         switch (TabPreference)
         {
            case TabPreferences.INIColorsA:
               return Tray3ColorA;

            case TabPreferences.INIColorsB:
               return Tray3ColorB;

            case TabPreferences.INIColorsC:
               return Tray3ColorC;

            case TabPreferences.NoTabsNoColor:
               return SystemColors.HotTrack;

            default:
               return SystemColors.HotTrack;
         }
      }
   }
}
