/*
 * Shows an icon ad on its Image and opens the ad's link when its Button is clicked. Start
 * downloads the picture, shows it as a centred sprite and fires LoadAdsListener; on an error it
 * retries every sixty seconds without limit.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace garlavio {

	[RequireComponent(typeof(Image))]
	[RequireComponent(typeof(Button))]
	public class IconAdView : MonoBehaviour
	{
		[SerializeField]
		private IconAd IconAd;

		public UnityEngine.Events.UnityEvent LoadAdsListener;
		public UnityEngine.Events.UnityEvent ClickedAdsListener;

		private Image TargetImage;
		private Button TargetButton;

		void Awake ()
		{
			TargetImage = this.GetComponent<Image>();
			TargetButton = this.GetComponent<Button>();

			TargetButton.onClick.AddListener(handleOnClicked);
		}

		private void handleOnClicked()
		{
			Application.OpenURL(this.IconAd.AdUrl);
			ClickedAdsListener.Invoke();
		}

		void Start ()
		{
			StartCoroutine(loadAds());				
		}

		private IEnumerator loadAds()
		{
			// Kept hidden until a picture has loaded.
			TargetImage.enabled = false;
			// Load image		
			var www = new WWW(this.IconAd.ImageUrl);		
			yield return www;

			if(www.error == null)
			{
				TargetImage.enabled = true;
				Texture2D texture = www.texture;
				TargetImage.sprite = Sprite.Create(
					texture, 
					new Rect(0,0,texture.width,texture.height),
					new Vector2(0.5f,0.5f)
				);		

				LoadAdsListener.Invoke();
			}		
			else
			{				
				StartCoroutine(TryToLoadLater());
			}
			www.Dispose();
		}

		private IEnumerator TryToLoadLater()
		{				
			// A realtime wait ignores Time.timeScale, so retries go on while the game is paused.
			yield return new WaitForSecondsRealtime(60);
			StartCoroutine(loadAds());
		}
	}

}
