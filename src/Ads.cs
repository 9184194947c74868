using UnityEngine;
using GoogleMobileAds.Api;

public class Ads : MonoBehaviour {

	private InterstitialAd interstitial;

	// Use this for initialization
	void Start () 
	{
		RequestInterstitial();//Creamos el anuncio
        // The counter is static, so it survives scene loads. Starting at 2, it reaches 0 on the
        // second scene that runs this script, and the ad is then shown.
        publicidad--;
    }

    // Update is called once per frame
    private static int publicidad = 2;
	void Update () 
	{//Al dejar de jugar mostramos un pequeño anuncio entre pantallas
        if (publicidad <=0)
        {
            ShowInterstitial();
        }
	}

    void OnDestroy()
    {//Cuando cambias de pantalla, destruyes el anuncio y pones la publicidad de nuevo a 6 para que vuelva a salir publicidad mas adelante
        // Each scene's Start requests a new interstitial, so the current one is released here.
        interstitial.Destroy();
        if (publicidad <= 0)
        {
            // Resetting to 6 means it is the sixth later Start that brings the counter back to 0.
            publicidad = 6;
        }
    }

    private void RequestInterstitial()
	{//Colocamos el ID del anuncio y le pasamos los datos necesarios
		string adUnitId = "YOUR_AD_UNIT_ID";
		interstitial = new InterstitialAd (adUnitId);
        
        AdRequest request = createAdRequest();
        interstitial.LoadAd (request);
	}

	private AdRequest createAdRequest()
	{
        return new AdRequest.Builder()//Este objeto nos permite establecer unas preferencias de colores y varias ayudas para que nos manden anuncios que nos interesan
			.AddKeyword("game")
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
    }

	private void ShowInterstitial()
	{
		if (interstitial.IsLoaded()){//Primero necesitamos comprovar si el anuncio esta cargado
			interstitial.Show ();//Si esta cargado lo mostramos
		}
		else{//Si no lo muestra sabras que algo ha fallado
            print ("Interstitial is not ready yet.");
		}
	}
}
