/*
 * Drives the level-select screen. On start it reads saved level scores from PlayerPrefs and
 * reports achievements through Unity's Social API. Each button handler opens a level or the menu
 * in two steps: its first call records its own name in NivelACargar and has CargarNivel schedule
 * that same method by name 0.6 seconds later, and the second call finds the name already stored
 * and loads the scene. Every level after the first stays locked until the saved score of the level
 * before it reaches a fixed threshold. A loaded level also sets PajarosMaximos, a static that
 * stays readable after the scene changes.
 */
using UnityEngine;

public class ControlBotonesElegirMenu : MonoBehaviour
{
    /// <summary>
    /// Name of the handler whose delayed call is pending. It starts null, so the first tap on any
    /// button takes the scheduling branch, and tapping a different button overwrites it.
    /// </summary>
    private string NivelACargar;
    /// <summary>
    /// Static, so the value set just before a scene load stays readable from scripts in the new
    /// scene. It rises by 5 every two levels, from 50 for levels 1 and 2 up to 125 for levels 31
    /// and 32.
    /// </summary>
    public static int PajarosMaximos;
    /// <summary>
    /// Running count of levels marked as fully cleared. Only the achievement loop in Start uses it,
    /// and each new instance starts it at 0.
    /// </summary>
    private int MasterOfBirds;

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so an unplayed level never passes these
        // checks. The thresholds for levels 8, 16 and 24 are the same ones that unlock levels 9,
        // 17 and 25 below, while level 1 only needs a score of 1.
        if (PlayerPrefs.GetInt("Nivel1") >= 1)
        {
            // The empty callback ignores whether the report succeeded. The check runs on every
            // Start, so the report is sent again each time this screen opens while the condition
            // holds.
            Social.ReportProgress("ACHIEVEMENT_WAVE_I_ID", 100, (bool success) => {});
        }
        if (PlayerPrefs.GetInt("Nivel8") >= 350)
        {
            Social.ReportProgress("ACHIEVEMENT_WAVE_II_ID", 100, (bool success) => { });
        }
        if (PlayerPrefs.GetInt("Nivel16") >= 850)
        {
            Social.ReportProgress("ACHIEVEMENT_WAVE_III_ID", 100, (bool success) => { });
        }
        if (PlayerPrefs.GetInt("Nivel24") >= 2670)
        {
            Social.ReportProgress("ACHIEVEMENT_WAVE_IV_ID", 100, (bool success) => { });
        }
        // The per-level cleared flags are counted only once the last level's score reaches 4470.
        if (PlayerPrefs.GetInt("Nivel32") >= 4470)     // Último nivel
        {
            // Contar numero de niveles completados. Si los 32 están terminar el segundo logro. 
            for (int NumeroNivel = 1; NumeroNivel < 33; NumeroNivel++)
            {
                // The flag must equal the exact string "True" to count; any other stored value is
                // skipped.
                if (PlayerPrefs.GetString("AllKillNivel" + NumeroNivel) == "True")
                {
                    MasterOfBirds++;
                    // This check runs inside the loop for each counted level, not once after it.
                    // With all 32 flags set, the first 31 matches each report
                    // ACHIEVEMENT_INVINCIBLE_ID and the 32nd reports ACHIEVEMENT_SUPER_SHOOTER_ID.
                    // With 5 flags set, only the invincible one is reported, five times, and with
                    // none set neither is reported.
                    if (MasterOfBirds >= 32)
                    {
                        Social.ReportProgress("ACHIEVEMENT_SUPER_SHOOTER_ID", 100, (bool success) => { });       // Completar cazando todos los birds
                    }
                    else
                    {
                        Social.ReportProgress("ACHIEVEMENT_INVINCIBLE_ID", 100, (bool success) => { });          // Terminar última fase con vidas.
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the same two-call pattern as the level handlers, but it has no lock and loads the
    /// "Menu" scene on its second call, 0.6 s after the tap.
    /// </summary>
    public void botonAtras()
    {
        if (NivelACargar != "botonAtras")
        {
            NivelACargar = "botonAtras";
            CargarNivel();
        }
        else
        {
            Application.LoadLevel("Menu");
        }
    }

    /// <summary>
    /// Level 1 has no unlock check. The saved "Nivel" value is written on both calls, so it already
    /// holds 1 when the scene loads.
    /// </summary>
    public void Nivel1()
    {
        PlayerPrefs.SetInt("Nivel", 1);
        // On the first call this handler is remembered and scheduled. The second call, from Invoke
        // or from a second tap on the same button before the delay ends, loads the scene.
        if (NivelACargar != "Nivel1")
        {
            NivelACargar = "Nivel1";
            CargarNivel();
        }
        else
        {
            Application.LoadLevel("Nivel1");
            // LoadLevel does not end the method, so this assignment still runs in the same call
            // and sets PajarosMaximos for the level being opened.
            PajarosMaximos = 50;
        }
    }
    public void Nivel2()
    {
        // A locked level does nothing at all. Unless the saved score of level 1 reaches 48,
        // neither the saved "Nivel" value nor NivelACargar changes, so a pending call for another
        // button stays scheduled.
        if (PlayerPrefs.GetInt("Nivel1") >= 48)
        {
            PlayerPrefs.SetInt("Nivel", 2);
            if (NivelACargar != "Nivel2")
            {
                NivelACargar = "Nivel2";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel2");
                PajarosMaximos = 50;
            }
        }
    }
    public void Nivel3()
    {
        // Each handler N checks the saved score of level N-1 under the key "Nivel" plus that
        // number. Only the handler's own name, threshold, level number and PajarosMaximos value
        // differ from one handler to the next.
        if (PlayerPrefs.GetInt("Nivel2") >= 71)
        {
            PlayerPrefs.SetInt("Nivel", 3);
            if (NivelACargar != "Nivel3")
            {
                NivelACargar = "Nivel3";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel3");
                PajarosMaximos = 55;
            }
        }
    }
    public void Nivel4()
    {
        if (PlayerPrefs.GetInt("Nivel3") >= 109)
        {
            PlayerPrefs.SetInt("Nivel", 4);
            if (NivelACargar != "Nivel4")
            {
                NivelACargar = "Nivel4";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel4");
                PajarosMaximos = 55;
            }
        }
    }
    public void Nivel5()
    {
        if (PlayerPrefs.GetInt("Nivel4") >= 162)
        {
            PlayerPrefs.SetInt("Nivel", 5);
            if (NivelACargar != "Nivel5")
            {
                NivelACargar = "Nivel5";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel5");
                PajarosMaximos = 60;
            }
        }
    }
    public void Nivel6()
    {
        if (PlayerPrefs.GetInt("Nivel5") >= 192)
        {
            PlayerPrefs.SetInt("Nivel", 6);
            if (NivelACargar != "Nivel6")
            {
                NivelACargar = "Nivel6";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel6");
                PajarosMaximos = 60;
            }
        }
    }
    public void Nivel7()
    {
        if (PlayerPrefs.GetInt("Nivel6") >= 222)
        {
            PlayerPrefs.SetInt("Nivel", 7);
            if (NivelACargar != "Nivel7")
            {
                NivelACargar = "Nivel7";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel7");
                PajarosMaximos = 65;
            }
        }
    }
    public void Nivel8()
    {
        if (PlayerPrefs.GetInt("Nivel7") >= 252)
        {
            PlayerPrefs.SetInt("Nivel", 8);
            if (NivelACargar != "Nivel8")
            {
                NivelACargar = "Nivel8";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel8");
                PajarosMaximos = 65;
            }
        }
    }
    public void Nivel9()
    {
        if (PlayerPrefs.GetInt("Nivel8") >= 350)
        {
            PlayerPrefs.SetInt("Nivel", 9);
            if (NivelACargar != "Nivel9")
            {
                NivelACargar = "Nivel9";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel9");
                PajarosMaximos = 70;
            }
        }
    }
    public void Nivel10()
    {
        // The unlock thresholds do not always grow. Level 10 needs 325 on level 9, lower than the
        // 350 on level 8 that unlocked level 9, and level 26 needs 2182 on level 25 after level 25
        // needed 2670 on level 24.
        if (PlayerPrefs.GetInt("Nivel9") >= 325)
        {
            PlayerPrefs.SetInt("Nivel", 10);
            if (NivelACargar != "Nivel10")
            {
                NivelACargar = "Nivel10";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel10");
                PajarosMaximos = 70;
            }
        }
    }
    public void Nivel11()
    {
        if (PlayerPrefs.GetInt("Nivel10") >= 348)
        {
            PlayerPrefs.SetInt("Nivel", 11);
            if (NivelACargar != "Nivel11")
            {
                NivelACargar = "Nivel11";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel11");
                PajarosMaximos = 75;
            }
        }
    }
    public void Nivel12()
    {
        if (PlayerPrefs.GetInt("Nivel11") >= 391)
        {
            PlayerPrefs.SetInt("Nivel", 12);
            if (NivelACargar != "Nivel12")
            {
                NivelACargar = "Nivel12";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel12");
                PajarosMaximos = 75;
            }
        }
    }
    public void Nivel13()
    {
        if (PlayerPrefs.GetInt("Nivel12") >= 434)
        {
            PlayerPrefs.SetInt("Nivel", 13);
            if (NivelACargar != "Nivel13")
            {
                NivelACargar = "Nivel13";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel13");
                PajarosMaximos = 80;
            }
        }
    }
    public void Nivel14()
    {
        if (PlayerPrefs.GetInt("Nivel13") >= 494)
        {
            PlayerPrefs.SetInt("Nivel", 14);
            if (NivelACargar != "Nivel14")
            {
                NivelACargar = "Nivel14";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel14");
                PajarosMaximos = 80;
            }
        }
    }
    public void Nivel15()
    {
        if (PlayerPrefs.GetInt("Nivel14") >= 559)
        {
            PlayerPrefs.SetInt("Nivel", 15);
            if (NivelACargar != "Nivel15")
            {
                NivelACargar = "Nivel15";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel15");
                PajarosMaximos = 85;
            }
        }
    }
    public void Nivel16()
    {
        if (PlayerPrefs.GetInt("Nivel15") >= 644)
        {
            PlayerPrefs.SetInt("Nivel", 16);
            if (NivelACargar != "Nivel16")
            {
                NivelACargar = "Nivel16";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel16");
                PajarosMaximos = 85;
            }
        }
    }
    public void Nivel17()
    {
        if (PlayerPrefs.GetInt("Nivel16") >= 850)
        {
            PlayerPrefs.SetInt("Nivel", 17);
            if (NivelACargar != "Nivel17")
            {
                NivelACargar = "Nivel17";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel17");
                PajarosMaximos = 90;
            }
        }
    }
    public void Nivel18()
    {
        if (PlayerPrefs.GetInt("Nivel17") >= 966)
        {
            PlayerPrefs.SetInt("Nivel", 18);
            if (NivelACargar != "Nivel18")
            {
                NivelACargar = "Nivel18";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel18");
                PajarosMaximos = 90;
            }
        }
    }
    public void Nivel19()
    {
        if (PlayerPrefs.GetInt("Nivel18") >= 1029)
        {
            PlayerPrefs.SetInt("Nivel", 19);
            if (NivelACargar != "Nivel19")
            {
                NivelACargar = "Nivel19";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel19");
                PajarosMaximos = 95;
            }
        }
    }
    public void Nivel20()
    {
        if (PlayerPrefs.GetInt("Nivel19") >= 1322)
        {
            PlayerPrefs.SetInt("Nivel", 20);
            if (NivelACargar != "Nivel20")
            {
                NivelACargar = "Nivel20";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel20");
                PajarosMaximos = 95;
            }
        }
    }
    public void Nivel21()
    {
        if (PlayerPrefs.GetInt("Nivel20") >= 1440)
        {
            PlayerPrefs.SetInt("Nivel", 21);
            if (NivelACargar != "Nivel21")
            {
                NivelACargar = "Nivel21";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel21");
                PajarosMaximos = 100;
            }
        }
    }
    public void Nivel22()
    {
        if (PlayerPrefs.GetInt("Nivel21") >= 1610)
        {
            PlayerPrefs.SetInt("Nivel", 22);
            if (NivelACargar != "Nivel22")
            {
                NivelACargar = "Nivel22";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel22");
                PajarosMaximos = 100;
            }
        }
    }
    public void Nivel23()
    {
        if (PlayerPrefs.GetInt("Nivel22") >= 1730)
        {
            PlayerPrefs.SetInt("Nivel", 23);
            if (NivelACargar != "Nivel23")
            {
                NivelACargar = "Nivel23";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel23");
                PajarosMaximos = 105;
            }
        }
    }
    public void Nivel24()
    {
        if (PlayerPrefs.GetInt("Nivel23") >= 1915)
        {
            PlayerPrefs.SetInt("Nivel", 24);
            if (NivelACargar != "Nivel24")
            {
                NivelACargar = "Nivel24";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel24");
                PajarosMaximos = 105;
            }
        }
    }
    public void Nivel25()
    {
        // This is the same 2670 score on level 24 that Start uses to report
        // ACHIEVEMENT_WAVE_IV_ID.
        if (PlayerPrefs.GetInt("Nivel24") >= 2670)
        {
            PlayerPrefs.SetInt("Nivel", 25);
            if (NivelACargar != "Nivel25")
            {
                NivelACargar = "Nivel25";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel25");
                PajarosMaximos = 110;
            }
        }
    }
    public void Nivel26()
    {
        if (PlayerPrefs.GetInt("Nivel25") >= 2182)
        {
            PlayerPrefs.SetInt("Nivel", 26);
            if (NivelACargar != "Nivel26")
            {
                NivelACargar = "Nivel26";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel26");
                PajarosMaximos = 110;
            }
        }
    }
    public void Nivel27()
    {
        if (PlayerPrefs.GetInt("Nivel26") >= 2250)
        {
            PlayerPrefs.SetInt("Nivel", 27);
            if (NivelACargar != "Nivel27")
            {
                NivelACargar = "Nivel27";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel27");
                PajarosMaximos = 115;
            }
        }
    }
    public void Nivel28()
    {
        if (PlayerPrefs.GetInt("Nivel27") >= 2793)
        {
            PlayerPrefs.SetInt("Nivel", 28);
            if (NivelACargar != "Nivel28")
            {
                NivelACargar = "Nivel28";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel28");
                PajarosMaximos = 115;
            }
        }
    }
    public void Nivel29()
    {
        if (PlayerPrefs.GetInt("Nivel28") >= 2976)
        {
            PlayerPrefs.SetInt("Nivel", 29);
            if (NivelACargar != "Nivel29")
            {
                NivelACargar = "Nivel29";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel29");
                PajarosMaximos = 120;
            }
        }
    }
    public void Nivel30()
    {
        if (PlayerPrefs.GetInt("Nivel29") >= 3126)
        {
            PlayerPrefs.SetInt("Nivel", 30);
            if (NivelACargar != "Nivel30")
            {
                NivelACargar = "Nivel30";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel30");
                PajarosMaximos = 120;
            }
        }
    }
    public void Nivel31()
    {
        if (PlayerPrefs.GetInt("Nivel30") >= 3326)
        {
            PlayerPrefs.SetInt("Nivel", 31);
            if (NivelACargar != "Nivel31")
            {
                NivelACargar = "Nivel31";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel31");
                PajarosMaximos = 125;
            }
        }
    }
    /// <summary>
    /// Last level. Its own saved score reaching 4470 is what makes Start count the cleared flags.
    /// </summary>
    public void Nivel32()
    {
        if (PlayerPrefs.GetInt("Nivel31") >= 3551)
        {
            PlayerPrefs.SetInt("Nivel", 32);
            if (NivelACargar != "Nivel32")
            {
                NivelACargar = "Nivel32";
                CargarNivel();
            }
            else
            {
                Application.LoadLevel("Nivel32");
                // 125 is the highest value any handler assigns.
                PajarosMaximos = 125;
            }
        }
    }
    /// <summary>
    /// Reached only from the first call of a handler, after NivelACargar has been set to that
    /// handler's name.
    /// </summary>
    public void CargarNivel()
    {
        // Invoke finds the method by name, so NivelACargar must always match a method of this
        // class exactly. A pending call for an earlier button is cancelled, so the last tap wins.
        CancelInvoke();
        // The 0.6 s delay is the only gap between a tap and the scene change. The delayed call
        // re-enters the same public handler, which now sees its own name stored and loads.
        Invoke(NivelACargar, 0.6f);
    }
}
