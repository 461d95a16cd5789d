/*
 * Swaps the renderer's shared-material texture to the image for the selected language and keeps it
 * in step as the language changes. Because the material is shared, every renderer using it shows
 * the swapped texture.
 */
using UnityEngine;
using AIS;

public class MyLanguage : MonoBehaviour {
    public Texture2D titileimage,
    tEnglish,
    tArabic,
    tRusian,
    tJapanise,
    tSpanish,
    tChinise,
    tFranch,
    tKorean,
    tDutch,
    tHindi,
    tGerman;
    public string CurrentLaun;
    System.Action onLanguageChanged;
    void Awake()
    {
        // Runs before Start with whatever CurrentLaun holds then, so an unset or unmatched value
        // shows the English texture until Start reads the real language.
        change();
    }
    
    void Start()
    {
        
        // The enum value's name is compared with the literals in change, so the two must match
        // exactly; for example, 'French' selects tFranch.
        CurrentLaun = AISLocalizationController.GetSelectedLanguage.ToString();
        change();
        
        // Reapplies the texture every time the selected language changes, until OnDestroy.
        onLanguageChanged = delegate {
            CurrentLaun = AISLocalizationController.GetSelectedLanguage.ToString();
            change();
        };
        AISLocalizationController.Instance.languageChanged += onLanguageChanged;
        
       
    }
    
    void OnDestroy()
    {
        // Removes the same delegate stored in Start, so the controller stops calling change on a
        // destroyed object.
        AISLocalizationController.Instance.languageChanged -= onLanguageChanged;
    }
    
    // Update is called once per frame
    void Update ()
    {
        
        
    }
    
    /// <summary>
    /// Any name not listed, including null, falls back to tEnglish.
    /// </summary>
    void change()
    {
        if (CurrentLaun == "Arabic")
        {
            GetComponent<Renderer>().sharedMaterial.mainTexture = tArabic;
        }
        
        else if (CurrentLaun == "Spanish")
        {
            GetComponent<Renderer>().sharedMaterial.mainTexture = tSpanish;
        }
        
        else if (CurrentLaun == "French")
        {
            GetComponent<Renderer>().sharedMaterial.mainTexture = tFranch;
        }
        
        else if (CurrentLaun == "Japanese")
        {
            GetComponent<Renderer>().sharedMaterial.mainTexture = tJapanise;
        }
        
        else if (CurrentLaun == "Russian")
        {
            GetComponent<Renderer>().sharedMaterial.mainTexture = tRusian;
        }
        
        else if (CurrentLaun == "Chinese")
        {
            GetComponent<Renderer>().sharedMaterial.mainTexture = tChinise;
        }

        else if (CurrentLaun == "Korean")
        {
            GetComponent<Renderer>().sharedMaterial.mainTexture = tKorean;
        }

        else if (CurrentLaun == "Dutch")
        {
            GetComponent<Renderer>().sharedMaterial.mainTexture = tDutch;
        }
        else if (CurrentLaun == "German")
        {
            GetComponent<Renderer>().sharedMaterial.mainTexture = tGerman;
        }
        else if (CurrentLaun == "Hindi")
        {
            GetComponent<Renderer>().sharedMaterial.mainTexture = tHindi;
        }
        else
        {
            // Also covers 'English' itself.
            GetComponent<Renderer>().sharedMaterial.mainTexture = tEnglish;
        }
    }
}
