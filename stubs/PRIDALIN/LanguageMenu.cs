// Replacement for the PRIDALIN toolkit's language menu (not the maker's code), written from its
// caller: a menu with one button per language ("Language_Spanish"); a tap on one selects and stores
// that language and closes the menu.
using System;
using AIS;
using UnityEngine;

namespace PRIDALIN
{
	public class PRIDALINMultiLanguageMenu : MonoBehaviour
	{
		static PRIDALINMultiLanguageMenu instance;

		public static PRIDALINMultiLanguageMenu Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject menu = new GameObject("LanguageMenu");
					menu.SetActive(false);
					foreach (string language in Enum.GetNames(typeof(AISLanguage)))
						new GameObject("Language_" + language, typeof(Collider)).transform.parent = menu.transform;
					instance = menu.AddComponent<PRIDALINMultiLanguageMenu>();
				}
				return instance;
			}
		}

		public void Show()
		{
			gameObject.SetActive(true);
			Host.Record("language menu: " + string.Join(" ", Enum.GetNames(typeof(AISLanguage))));
		}

		void Update()
		{
			RaycastHit hit;
			if (!InputX.GetMouseButtonUp(0) || !Physics.Raycast(new Ray(InputX.mousePosition, Vector3.forward), out hit)
				|| hit.transform.parent != transform) return;
			gameObject.SetActive(false);
			AISLocalizationController.Instance.SelectLanguage((AISLanguage)Enum.Parse(typeof(AISLanguage), hit.collider.name.Substring("Language_".Length)));
		}
	}
}
