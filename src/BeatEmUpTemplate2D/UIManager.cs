/*
 * Keeps a list of named menus and shows exactly one at a time. The pause key flips between the
 * pause menu and the HUD, and it stops time on pause and restores it on resume. Menus are looked
 * up by name, so hudMenuName and pauseMenuName must match entries in menuList.
 */
using UnityEngine;

namespace BeatEmUpTemplate2D
{
    [System.Serializable]
    public class UIMenu
    {
        public string menuName;
        public GameObject menuGameObject;
    }

    public class UIManager : MonoBehaviour
    {
        [Header("Settings")]
        public string hudMenuName = "HUD";
        public string pauseMenuName = "Pause";

        /// <summary>
        /// Start resets this to true; Update ignores the pause key while it is false.
        /// </summary>
        [HideInInspector] public bool canPause = true;

        public UIMenu[] menuList;

        private bool isPaused;

        void Start()
        {
            canPause = true;

            // A scene that starts with time stopped is returned to normal speed.
            if (Time.timeScale == 0) Time.timeScale = 1;
        }

        void Update()
        {
            if (InputManager.PauseKeyDown() && canPause)
                TogglePause();
        }

        public void TogglePause()
        {
            if (isPaused)
                ResumeGame();
            else
                PauseGame();
        }

        public void PauseGame()
        {
            isPaused = true;
            // At time scale 0, Update still runs, so the pause key can resume.
            Time.timeScale = 0;

            ShowMenu(pauseMenuName);
        }

        public void ResumeGame()
        {
            isPaused = false;
            Time.timeScale = 1;

            ShowMenu(hudMenuName);
        }

        public void QuitGame()
        {
            Time.timeScale = 1;
            Debug.Log("Saindo do Jogo...");
            Application.Quit();

        }

        public void ShowMenu(string menuName)
        {
            UIMenu uiMenu = null;

            // There is no break, so when names repeat the last matching entry wins.
            foreach (UIMenu _uiMenu in menuList)
            {
                if (_uiMenu.menuName == menuName)
                {
                    uiMenu = _uiMenu;
                }
            }

            // An unknown name leaves every menu as it was.
            if (uiMenu == null)
            {
                Debug.Log("'" + menuName + "' could not be found in UIManager");
                return;
            }

            // Every menu is hidden first, so only the match is visible afterwards.
            foreach (UIMenu _uiMenu in menuList)
            {
                _uiMenu.menuGameObject.SetActive(false);
            }

            uiMenu.menuGameObject.SetActive(true);
        }
    }
}
