/*
 * Plays the game levels, scenes 3 to 12, through their briefings and their pause, fuel and end
 * dialogs. It checks the vehicle, camera and enemy behaviours by moving objects, dragging and
 * waiting in scaled game time. Most tests start with Play, which loads a level and closes the
 * first briefing, because the briefing holds Time.timeScale at 0 and hides the controls. The end
 * dialog shows a Next button only when a further level exists. Completing a level saves the
 * unlocked level count and the score in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Loads a level and closes its first briefing.
    /// </summary>
    static void Play(int level = 3)
    {
        Load(level);
        Run("press UICamera OkBtnClick");
    }

    static string Text(string name) => Find(name).GetComponent<Text>().text;

    [Fact]
    public void StartShowsBriefingFrozenWithoutControlsAndSlidesTheLevelNameIn()
    {
        Load(3);
        Assert.True(Active("MissionDialoug"));
        Assert.Equal("Mission1", Sprite("MissionDialoug"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Active("Accelerator"));
        Assert.False(Active("Horn"));
        Assert.False(Active("Pausebutton"));
        Assert.False(Find("SteeringWheel").GetComponent<Rotation>().enabled);
        Assert.Contains("Banner hidden", Printed);
        // Scene 3 is the first level, so index 0 of timePerLevel holds its limit of 300 seconds,
        // which TimeRunningOutShowsTimeUp runs past.
        Assert.Equal(300, GameController.timePerLevel[Application.loadedLevel - 3]);
        Assert.Equal("l1", Find("Names").GetComponent<SpriteRenderer>().sprite.name);
        // The waits count from closing the briefing, since time stands still while it is shown.
        // The name is still moving between 2.5 and 5 seconds.
        Run("press UICamera OkBtnClick", "wait 2.5");
        Assert.Equal(7.06f, Find("Names").transform.position.x, 2);
        Run("wait 2.5");
        Assert.Equal(20.9f, Find("Names").transform.position.x, 2);
    }

    [Fact]
    public void BriefingsFreezeAndOkResumes()
    {
        Play();
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("MissionDialoug"));
        Assert.True(Active("Accelerator"));
        Assert.True(Active("Pausebutton"));
        Assert.True(Find("SteeringWheel").GetComponent<Rotation>().enabled);
        Run("press UICamera ShowDialoge 2");
        Assert.Equal("Mission2", Sprite("MissionDialoug"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Active("Pausebutton"));
        Run("press UICamera OkBtnClick", "press UICamera ShowDialoge 3");
        Assert.Equal("Mission3", Sprite("MissionDialoug"));
        Assert.False(Active("Horn"));
        Assert.True(Active("Pausebutton"));
    }

    [Fact]
    public void PauseHidesThePauseButtonUntilResume()
    {
        Play();
        // The button is switched on by hand and is hidden again within 0.1 seconds, so the paused
        // screen keeps it off rather than hiding it only once.
        Run("press UICamera PauseBtnClick", "active Pausebutton on", "wait 0.1");
        Assert.True(Active("PauseDialoge"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Active("Pausebutton"));
        Run("press UICamera OnResumeClick");
        Assert.False(Active("PauseDialoge"));
        Assert.True(Active("Pausebutton"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestartMenuAndNextLoadTheirScenes()
    {
        Play();
        Run("press UICamera PauseBtnClick", "press UICamera ShowAdRestartPause", "press UICamera OnRestartClick");
        Assert.Contains("Ad shown: OnPauseRestart", Printed);
        Assert.Equal(1, Time.timeScale);
        // Split gives one more piece than there are matches, so 2 means scene 3 was loaded twice:
        // once by Play and once by the restart.
        Assert.Equal(2, Printed.Split("Loaded level 3").Length - 1);
        Run("press UICamera OnNextClick");
        Assert.Equal(4, Application.loadedLevel);
        Run("press UICamera ShowAdMenuPause", "press UICamera OnMenuClick");
        Assert.Contains("Ad shown: OnPauseReturn", Printed);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("rateus"));
        Assert.Equal(2, PlayerPrefs.GetInt("ad_flag"));
        Assert.DoesNotContain("Ad shown: OnStart", Printed);
    }

    [Fact]
    public void TimeRunningOutShowsTimeUp()
    {
        PlayerPrefs.SetInt("Score", 2500);
        Play();
        // Waiting 300.1 seconds passes the first level's 300-second limit. The end dialog is not
        // shown at once and appears only after the further wait.
        Run("wait 300.1");
        Assert.Contains("time up", Printed);
        Assert.False(Active("Gamedialoge"));
        Run("wait 2");
        Assert.True(Active("Gamedialoge"));
        Assert.Equal("TimeUp", Sprite("Gamedialoge"));
        Assert.False(Active("Nextbutton"));
        Assert.Equal("300 Sec", Text("TimeScore"));
        Assert.Equal("2500", Text("MoneyScore"));
        Assert.Contains("Ad shown: OnGameOver", Printed);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void CompletingUnlocksTheNextLevelOnceAndAddsScore()
    {
        PlayerPrefs.SetInt("levels", 1);
        Play();
        // The first wait makes the dialog report 2 Sec. Across these tests, message value 2 is
        // completion, 3 is a crash, and 4 ends the controls without any end screen.
        Run("wait 2", "press UICamera GameOverMessage 2", "wait 1.5");
        Assert.True(Active("Gamedialoge"));
        Assert.True(Active("Nextbutton"));
        Assert.Equal("2 Sec", Text("TimeScore"));
        Assert.Equal("1000", Text("MoneyScore"));
        Assert.Equal(2, PlayerPrefs.GetInt("levels"));
        Assert.Contains("Ad shown: OnGameOver", Printed);
        Time.timeScale = 1;
        Play();
        Run("press UICamera GameOverMessage 2", "wait 1.5");
        // Completing level 1 a second time leaves the count at 2 but adds another 1000 to the
        // score. The constructor cleared the prefs, so the score goes 0 + 1000 + 1000 = 2000.
        Assert.Equal(2, PlayerPrefs.GetInt("levels"));
        Assert.Equal(2000, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void LastLevelHasNoNext()
    {
        // Scene 12 is the last level, so its end dialog has no Next button.
        Play(12);
        Run("press UICamera GameOverMessage 2", "wait 1.5");
        Assert.True(Active("Gamedialoge"));
        Assert.False(Active("Nextbutton"));
    }

    [Fact]
    public void CrashShowsCrashedScreen()
    {
        Play();
        Run("press UICamera GameOverMessage 3", "wait 1.5");
        Assert.Equal("crashed", Sprite("Gamedialoge"));
        Assert.False(Active("Nextbutton"));
    }

    [Fact]
    public void OtherGameOverValueStopsControlsWithoutEndScreen()
    {
        Play();
        Run("press UICamera GameOverMessage 4", "wait 3");
        Assert.False(Active("Accelerator"));
        Assert.False(Active("Gamedialoge"));
    }

    [Fact]
    public void FuelDialogOkResumes()
    {
        Play();
        Run("press UICamera PauseBtnClick", "active FeulDialoug on", "press UICamera OkBtnFeul");
        Assert.False(Active("FeulDialoug"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("Accelerator"));
    }

    [Fact]
    public void IntroCameraCompletesAfterMovingRight()
    {
        Play();
        // The intro completes once the camera passes a point between x 1.7 and x 1.8. Each move is
        // followed by a wait, so a frame runs before the check.
        Run("move UICamera 1.7 0 -10", "wait 0.1");
        Assert.False(Counter.Complete);
        Run("move UICamera 1.8 0 -10", "wait 0.1");
        Assert.True(Counter.Complete);
        Assert.True(Counter.IsCameraAnimated);
    }

    [Fact]
    public void SwitchCamTogglesCabView()
    {
        Play();
        Run("press UICamera SwitchCam");
        Assert.False(Find("Main Camera").GetComponent<Camera>().enabled);
        Assert.True(Active("InsiderCam"));
        Assert.True(Active("Dashboard"));
        Assert.False(Active("LifeImage"));
        Run("press UICamera SwitchCam");
        Assert.True(Find("Main Camera").GetComponent<Camera>().enabled);
        Assert.False(Active("InsiderCam"));
        Assert.True(Active("LifeImage"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void DragTiltsTheCameraTheSameWayByMouseAndTouch(bool android)
    {
        // Both platforms get the same drags and must give the same angles.
        if (android)
        {
            Application.platform = RuntimePlatform.Android;
        }
        Play();
        Transform camera = Find("Main Camera").transform;
        Run("drag 960 540 960 550");
        // localEulerAngles wraps negative angles into 0 to 360, so 350 and 341 are tilts of -10
        // and -19 degrees. The upward third drag gives 20, and a drag that begins at (100, 100)
        // changes nothing.
        Assert.Equal(350, camera.localEulerAngles.x, 2);
        Run("drag 960 540 960 600");
        Assert.Equal(341, camera.localEulerAngles.x, 2);
        Run("drag 960 500 960 400");
        Assert.Equal(20, camera.localEulerAngles.x, 2);
        Run("drag 100 100 100 300");
        Assert.Equal(20, camera.localEulerAngles.x, 2);
    }

    [Fact]
    public void BusOverAStopOpensItsDropBoardsPassengersAndHolds()
    {
        Play();
        // Moving the bus to (10, 3, 0) puts it on the first stop. It stays kinematic while the
        // passengers board and moves freely again after 3 seconds.
        Run("move Bus 10 3 0", "wait 0.1");
        Assert.True(Active("DropMarker"));
        Assert.True(Find("Drop").GetComponent<BoxCollider>().enabled);
        Assert.False(Active("StopMarker"));
        Assert.True(Find("Bus").rigidbody.isKinematic);
        Run("wait 3");
        Assert.False(Active("Passengera"));
        Assert.False(Active("Passengerb"));
        Assert.False(Find("Bus").rigidbody.isKinematic);
        Run("move Bus 20 3 0", "wait 0.1");
        Assert.False(Active("DropMarker1"));
        Assert.True(Active("StopMarker1"));
    }

    [Fact]
    public void HarvesterSnapsAtHarvestAndCompletesOnlyWhenEveryFieldIsCropped()
    {
        Play();
        // Arriving at (10, 3, 20) snaps the harvester 5 units along z to (10, 3, 25) and holds it
        // kinematic for about 2 seconds.
        Run("move Harvester 10 3 20", "wait 0.1");
        Assert.Equal(new Vector3(10, 3, 25), Find("Harvester").transform.position);
        Assert.True(Active("Dumper"));
        Assert.True(Active("BtnHarvest"));
        Assert.True(Active("OverParking"));
        Assert.False(Active("PointArrow"));
        Assert.True(Find("Harvester").rigidbody.isKinematic);
        Run("wait 2");
        Assert.False(Find("Harvester").rigidbody.isKinematic);
        // While Field2 is still active, the harvester is not snapped at (20, 3, 20). Turning that
        // last field off snaps it to z 25 and starts the crop particles, and 4.5 seconds later the
        // end dialog opens.
        Run("active Field1 off", "move Harvester 20 3 20", "wait 0.1");
        Assert.Equal(new Vector3(20, 3, 20), Find("Harvester").transform.position);
        Assert.True(Active("OverMarker"));
        Run("active Field2 off", "wait 0.1");
        Assert.Equal(new Vector3(20, 3, 25), Find("Harvester").transform.position);
        Assert.True(Active("CropParticles"));
        Run("wait 4.5");
        Assert.False(Active("CropParticles"));
        Assert.True(Active("Gamedialoge"));
    }

    [Fact]
    public void AiBikeFollowsWaypointsAndLoopsBack()
    {
        Play();
        Transform bike = Find("AiBike").transform;
        Run("wait 6");
        Assert.True(bike.position.x > -30 && bike.position.z > 4);
        Run("wait 8");
        Vector3 before = bike.position;
        Run("wait 1");
        Assert.True(bike.position.x < before.x && bike.position.z > before.z);
    }

    /// <summary>
    /// Counts ArmyHealthDamage messages on the tank. The method can stay private because the stub's
    /// Call also looks up non-public methods.
    /// </summary>
    class Armour : MonoBehaviour
    {
        public int hits;

        void ArmyHealthDamage()
        {
            hits++;
        }
    }

    [Fact]
    public void TurretShootsTheArmyTankInRange()
    {
        Play();
        Armour tank = (Armour)Find("ArmyTank").AddComponent(typeof(Armour));
        Run("wait 1.2");
        // Over 1.2 seconds the tank must take 2 or 3 hits. The bullet, found by name, must be past
        // z -39 and on the line x 0.
        Assert.InRange(tank.hits, 2, 3);
        GameObject bullet = Find("Bullet");
        Assert.True(bullet.transform.position.z > -39);
        Assert.Equal(0, bullet.transform.position.x, 2);
    }
}
