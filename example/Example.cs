// Does the engine's part for this project's scripts: builds in code what the game's scene holds,
// runs its frames on the engine stand-in, and calls the scripts as the game's own screens do.
using System;
using AudienceNetwork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

new GameObject("Main Camera").AddComponent<Camera>();
EventSystem eventSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
new GameObject("Input").AddComponent<Input>();
NativeAd.Place("example-placement", "Example ad", "Install",
    "https://ads.example/cover.png", "https://ads.example/icon.png");
new GameObject("ZenvirixCMS").AddComponent<ZenvirixCMS>().placementId = "example-placement";
new GameObject("ViewChecker").transform.position = new Vector3(400, 0, 0);

// The ad panel, built inactive so that its Awake runs once its fields are set, as in a scene.
GameObject panel = new GameObject("NativeAd");
panel.SetActive(false);
LayoutElement layout = panel.AddComponent<LayoutElement>();
NativeAdTest ad = panel.AddComponent<NativeAdTest>();
ad.verticalLayout = true;
ad.cover_or_icon = true;
ad.title = new GameObject("Title").AddComponent<Text>();
ad.coverImage = new GameObject("Cover").AddComponent<Image>();
ad.iconImage = new GameObject("Icon").AddComponent<Image>();
ad.callToActionButton = new GameObject("CallToAction").AddComponent<Button>();
ad.callToActionButton.gameObject.SetActive(false);
ad.callToAction = ad.callToActionButton.gameObject.AddComponent<Text>();
panel.SetActive(true);

for (int frame = 0; frame < 3; frame++)
    Engine.RunFrame(0.1f);
Console.WriteLine($"Panel: \"{ad.title.text}\", button \"{ad.callToAction.text}\" shown {ad.callToActionButton.gameObject.activeSelf}, " +
    $"height {layout.preferredHeight}, image {ad.coverImage.sprite?.name}");

UnityEngine.Input.mousePosition = new Vector3(120, 80, 0);
UnityEngine.Input.SetKey(KeyCode.Space, true);
Engine.RunFrame(0.1f);
Console.WriteLine($"Input: mouse {Input.mousePosition}, Space held {Input.GetKey(KeyCode.Space)}");
Input.TurnOffUserInteraction();
Engine.RunFrame(0.1f);
Console.WriteLine($"Input blocked: mouse {Input.mousePosition}, Space held {Input.GetKey(KeyCode.Space)}, EventSystem enabled {eventSystem.enabled}");
Input.TurnOnUserInteraction();
Engine.RunFrame(0.1f);
Console.WriteLine($"Input let through: mouse {Input.mousePosition}, Space held {Input.GetKey(KeyCode.Space)}, EventSystem enabled {eventSystem.enabled}");

ad.NativeClicked();
Console.WriteLine($"After the click: button shown {ad.callToActionButton.gameObject.activeSelf}, height {layout.preferredHeight}");
for (int frame = 0; frame < 4; frame++)
    Engine.RunFrame(0.1f);
Console.WriteLine($"Reloaded: button shown {ad.callToActionButton.gameObject.activeSelf}, height {layout.preferredHeight}");
ad.AdChoices();
GameObject.Destroy(panel);

// The daily reward screen sets the level reached; the menu screens then read the catalogue.
DailyRewards.nagrada = 3;
MenuItems menu = new MenuItems();
foreach (var item in menu.ReturmMenu(1))
    Console.WriteLine($"{item.Key}: {item.Value.Name}, locked {item.Value.Locked}");
Console.WriteLine("Daily reward doll: " + MenuItems.ReturnDollImage());
