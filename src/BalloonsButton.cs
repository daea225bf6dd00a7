/*
 * Tracks which balloon-colour button is under the player's finger and forwards button presses as
 * ClickBalloonButton events. Each frame, Update reads the touches. When a single touch begins, it
 * raycasts from the UI camera and, on a collider tagged "ButtonBalloon", records that colour;
 * lifting the touch clears the selection. A second finger going down blocks the plain colour
 * handlers until that second touch ends. Colour handlers raise the event with no item, while item
 * handlers raise it with the recorded colour, and only while a colour is held. SetData shows
 * exactly one of five difficulty button groups.
 */
using System;
using UnityEngine;

    public class BalloonsButton : Fragment
    {
        #region publi variables
        public GameObject Difficuty1Buttons;

        public GameObject Difficuty2Buttons;

        public GameObject Difficuty3Buttons;

        public GameObject Difficuty4Buttons;

        public GameObject Difficuty5Buttons;

        public Camera UICamera;

        #endregion

        #region private variables

        /// <summary>
        /// Colour last picked by the raycast in Update; starts as Blue and is what
        /// ClearWithItemBalloon reports.
        /// </summary>
        BalloonTypes CurrentSelectBalloonType = BalloonTypes.Blue;

        /// <summary>
        /// False while a second finger is down; ClickButton drops plain colour presses while it is
        /// false.
        /// </summary>
        bool IsFirstTouchEnable = true;

        /// <summary>
        /// Set when a single touch begins on a balloon button; cleared when that touch ends or when
        /// a second touch ends under the check below.
        /// </summary>
        bool CurrentHasSelectBalloon = false;

        #endregion

        #region private methods
        private void Update()
        {
            if (Input.touches.Length >= 1)
            {
                // With two or more touches only the first two are inspected, and a newly begun
                // second touch blocks plain colour clicks.
                if (Input.touches.Length >= 2)
                {
                    if (Input.touches[1].phase == TouchPhase.Began)
                    {
                        IsFirstTouchEnable = false;
                    }

                    // The second touch ending clears the selection and re-enables clicks, but only
                    // if the first touch is not stationary at that moment.
                    if (Input.touches[1].phase == TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Stationary &&
                        Input.touches[1].phase != TouchPhase.Moved)
                    {
                        CurrentHasSelectBalloon = false;
                        IsFirstTouchEnable = true;
                    }
                }
                else
                {
                    // Lifting the single touch drops the colour, so an item press after release
                    // raises nothing.
                    if (Input.touches[0].phase == TouchPhase.Ended)
                    {
                        CurrentHasSelectBalloon = false;
                    }

                    if (Input.touches[0].phase == TouchPhase.Began)
                    {
                        // Layer 5 is Unity's built-in UI layer; the camera found is cached in the
                        // field for later touches.
                        if (UICamera == null)
                        {
                            UICamera = NGUITools.FindCameraForLayer(5);
                        }

                        RaycastHit hit;
                        // The ray starts 2 units toward negative z from the converted touch point
                        // and runs 5 units along +z, so only colliders from 2 below to 3 above
                        // that point can be hit.
                        if (Physics.Raycast(UICamera.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0, 0, -2),
                                Vector3.forward, out hit, 5f)
                            && hit.collider.tag == "ButtonBalloon"
                            )
                        {
                            // For example, a collider named "RedButton" gives "Red"; a name
                            // matching no colour falls back to Yellow.
                            string nameButton = hit.collider.name.Replace("Button", string.Empty);

                            switch (nameButton)
                            {
                                case "Yellow":
                                    CurrentSelectBalloonType = BalloonTypes.Yellow;
                                    break;
                                case "Green":
                                    CurrentSelectBalloonType = BalloonTypes.Green;
                                    break;
                                case "Red":
                                    CurrentSelectBalloonType = BalloonTypes.Red;
                                    break;
                                case "Purple":
                                    CurrentSelectBalloonType = BalloonTypes.Purple;
                                    break;
                                case "Pink":
                                    CurrentSelectBalloonType = BalloonTypes.Pink;
                                    break;
                                case "Blue":
                                    CurrentSelectBalloonType = BalloonTypes.Blue;
                                    break;
                                default:
                                    CurrentSelectBalloonType = BalloonTypes.Yellow;
                                    break;
                            }

                            CurrentHasSelectBalloon = true;
                        }
                        // Any single-touch begin re-enables plain colour clicks, whether or not a
                        // button was hit.
                        IsFirstTouchEnable = true;
                    }
                }
            }
        }
        #endregion

        #region public methods

        public void SetData(LevelModel level)
        {
            // All five groups are hidden first, so exactly one is active afterwards; a difficulty
            // outside 1 to 5 shows the difficulty-2 group.
            Difficuty1Buttons.SetActive(false);
            Difficuty2Buttons.SetActive(false);
            Difficuty3Buttons.SetActive(false);
            Difficuty4Buttons.SetActive(false);
            Difficuty5Buttons.SetActive(false);

            switch (level.Difficuty)
            {
                case 1:
                    Difficuty1Buttons.SetActive(true);
                    break;
                case 2:
                    Difficuty2Buttons.SetActive(true);
                    break;
                case 3:
                    Difficuty3Buttons.SetActive(true);
                    break;
                case 4:
                    Difficuty4Buttons.SetActive(true);
                    break;
                case 5:
                    Difficuty5Buttons.SetActive(true);
                    break;
                default:
                    Difficuty2Buttons.SetActive(true);
                    break;
            }
        }
        #endregion

        #region public Events

        /// <summary>
        /// Raises ClickBalloonButton with the given colour and ItemTypes.None, but nothing while a
        /// second finger has blocked clicks.
        /// </summary>
        private void ClickButton(BalloonTypes balloon)
        {
            if (IsFirstTouchEnable)
            {
                RaiseEvent(GameEventTypes.ClickBalloonButton.ToString(), balloon, ItemTypes.None);
            }
        }

        public void ButtonRedEvent()
        {
            ClickButton(BalloonTypes.Red);
        }

        public void ButtonPinkEvent()
        {
            ClickButton(BalloonTypes.Pink);
        }

        public void ButtonYellowEvent()
        {
            ClickButton(BalloonTypes.Yellow);
        }

        public void ButtonGreenEvent()
        {
            ClickButton(BalloonTypes.Green);
        }

        public void ButtonPurpleEvent()
        {
            ClickButton(BalloonTypes.Purple);
        }

        public void ButtonBlueEvent()
        {
            ClickButton(BalloonTypes.Blue);
        }

        /// <summary>
        /// Uses the colour tracked by Update rather than a parameter; e.g. touching RedButton and
        /// then pressing the dog button raises Red with Dog.
        /// </summary>
        private void ClearWithItemBalloon(ItemTypes theItem)
        {
            if (CurrentHasSelectBalloon)
                RaiseEvent(GameEventTypes.ClickBalloonButton.ToString(), CurrentSelectBalloonType, theItem);
        }

        public void ButtonDogEvent()
        {
            ClearWithItemBalloon(ItemTypes.Dog);
        }

        public void ButtonBirdEvent()
        {
            ClearWithItemBalloon(ItemTypes.Bird);
        }

        public void Button1Event()
        {
            ClearWithItemBalloon(ItemTypes.B1);
        }

        public void Button2Event()
        {
            ClearWithItemBalloon(ItemTypes.B2);
        }

        public void Button3Event()
        {
            ClearWithItemBalloon(ItemTypes.B3);
        }


        #endregion


        /// <summary>
        /// Registers no handlers; this fragment only raises events.
        /// </summary>
        public override void BindEvents()
        {
        }
    }
