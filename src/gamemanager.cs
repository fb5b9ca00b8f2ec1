/*
 * Holds every collectible count for the game in one object that survives scene changes. It reads
 * the counts from PlayerPrefs when it starts and writes each change back straight away. Pickup
 * scripts call the Add and Collect methods; each one changes a field, saves it through SaveInt
 * and, if a label is bound, refreshes that label. Each time a scene loads, OnSceneLoaded finds the
 * scene's Text labels by object name and fills them from the field that matches the scene name.
 * Update rebuilds the fish, yarn, sparkly and egg totals every frame from the per-world fields.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class gamemanager : MonoBehaviour
{
    // --- GLOBAL ACCESS POINT ---
    public static gamemanager Instance;

    public string hubReturnPoint;

    // World 1 fish data
    public int W1Fish;
    /// <summary>
    /// OnSceneLoaded points all five world fish labels at the same "Fish Text" object. So whichever
    /// world's AddFish method runs writes its own count into that one label.
    /// </summary>
    public Text W1fishText;

    // World 2 fish data
    public int W2Fish;
    public Text W2fishText;

    // World 3 fish data
    public int W3Fish;
    public Text W3fishText;

    // World 4 fish data
    public int W4Fish;
    public Text W4fishText;

    // World 5 fish data
    public int W5Fish;
    public Text W5fishText;

    // Total fish
    public int TFish;

    // World 1 yarn data
    public int W1Yarn;
    /// <summary>
    /// The world, hub and boss yarn labels also all share one "Yarn Text" object once a scene has
    /// loaded.
    /// </summary>
    public Text W1yarnText;

    // World 2 yarn data
    public int W2Yarn;
    public Text W2yarnText;

    // World 3 yarn data
    public int W3Yarn;
    public Text W3yarnText;

    // World 4 yarn data
    public int W4Yarn;
    public Text W4yarnText;

    // World 5 yarn data
    public int W5Yarn;
    public Text W5yarnText;

    // Hub yarn data
    public int HYarn;
    public Text HyarnText;

    // Boss yarn data
    public int BYarn;
    public Text ByarnText;

    // Total
    public int TYarn;

    // Current cat data
    public int currentCat;
    /// <summary>
    /// This label and the other global labels below are found again on every scene load. They are
    /// null when the scene has no object with that name, which is why every writer checks for null
    /// first.
    /// </summary>
    public Text catText;

    // Current coin data
    public int currentCoin;
    public Text coinText;

    // Current cream data
    public int currentCream;
    public Text creamText;

    // Current bone data
    public int currentBone;
    public Text boneText;

    // Current chilli data
    public int currentChilli;
    public Text chilliText;

    // Current algae data
    public int currentAlgae;
    public Text algaeText;

    // Current bowl data
    public int currentBowl;
    public Text bowlText;

    // Current key data
    public int currentKey;
    public Text keyText;

    // Egg data
    public int Egg1; // hub
    public int Egg2; // hub
    /// <summary>
    /// The egg flags are not stored under matching key numbers. Egg3 reads Egg_SecretEgg7, and Egg4
    /// to Egg7 read Egg_SecretEgg3 to Egg_SecretEgg6. LoadProgress and CollectEgg both use this
    /// mapping, so a change in one must be made in the other.
    /// </summary>
    public int Egg3; // hub
    public int Egg4; // w4
    public int Egg5; // w4
    public int Egg6; // w4
    public int Egg7; // w4

    // Current Egg data
    public int currentEgg;
    /// <summary>
    /// currentEgg is never saved. UpdateEggTotal always rebuilds it from the seven flags.
    /// </summary>
    public Text eggText;

    // World 1 sparkly data
    public int W1Sparkly;
    public Text W1sparklyText;

    // World 2 sparkly data
    public int W2Sparkly;
    public Text W2sparklyText;

    // World 3 sparkly data
    public int W3Sparkly;
    public Text W3sparklyText;

    // World 4 sparkly data
    public int W4Sparkly;
    public Text W4sparklyText;

    // World 5 sparkly data
    public int W5Sparkly;
    public Text W5sparklyText;

    // Hub Sparkly data
    public int HSparkly;
    public Text HsparklyText;

    // Total Sparkly
    public int TSparkly;

    // --- CURRENT SECRET COUNTS ---
    public int currentSecret1;
    /// <summary>
    /// The secret counters have no labels; they are only kept in PlayerPrefs.
    /// </summary>
    public int currentSecret2;
    public int currentSecret3;
    public int currentSecret4;
    public int currentSecret5;

    // --- HUB PICKUP FLAGS ---
    public int hubs2pickedup;
    public int hubs3pickedup;
    public int hubs4pickedup;
    public int hubs5pickedup;
    public int hubs6pickedup;

    // --- HUB POWER-UPS / CAR STATUS ---
    public int hubsbowlpickedup;
    public int hubsjumppickedup;
    /// <summary>
    /// inCar and onBoat are never written to PlayerPrefs. LoadProgress resets them to 0 and only
    /// InCar and OnBoat set them to 1.
    /// </summary>
    public int inCar;
    public int onBoat;

    // Ints for Powers/spirits
    public int AbletoRun;
    public int AbletoBellyFlop;

    private void Awake()
    {
        // Standard Singleton setup
        if (Instance != null && Instance != this)
        {
            // A second manager that arrives with a newly loaded scene removes itself before it
            // subscribes or loads anything. This keeps a single copy of the counters and a single
            // sceneLoaded listener.
            Destroy(gameObject);
            return;
        }

        Instance = this;
        // Without this the counters and the scene listener would be lost on the next scene change.
        DontDestroyOnLoad(gameObject);

        // Listen for when Unity finishes loading ANY scene
        SceneManager.sceneLoaded += OnSceneLoaded;
        // This runs after the subscription, so the saved values are in place before any later
        // sceneLoaded call copies them into labels.
        LoadProgress();
    }

    private void OnDestroy()
    {
        // Only the live instance unsubscribes, because a destroyed duplicate returned before it
        // ever subscribed.
        if (Instance == this)
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }
    }

    // This function runs automatically every time a new scene starts
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Try to find the current scene's UI elements in the brand new scene
        Text fishText = GameObject.Find("Fish Text")?.GetComponent<Text>();
        // The fish, yarn and sparkly labels are held in locals because each one is shared out to
        // several per-world fields below.
        Text yarnText = GameObject.Find("Yarn Text")?.GetComponent<Text>();
        Text sparklyText = GameObject.Find("Sparkly Text")?.GetComponent<Text>();

        // We find these globally
        catText = GameObject.Find("Cat Text")?.GetComponent<Text>();
        coinText = GameObject.Find("Coin Text")?.GetComponent<Text>();
        creamText = GameObject.Find("Cream Text")?.GetComponent<Text>();
        boneText = GameObject.Find("Bone Text")?.GetComponent<Text>();
        chilliText = GameObject.Find("Chilli Text")?.GetComponent<Text>();
        algaeText = GameObject.Find("Algae Text")?.GetComponent<Text>();
        bowlText = GameObject.Find("Bowl Text")?.GetComponent<Text>();
        keyText = GameObject.Find("Key Text")?.GetComponent<Text>();
        eggText = GameObject.Find("Egg Text")?.GetComponent<Text>();

        // Synchronize all the world, hub and boss variables to point to the newly found text
        W1fishText = fishText; W2fishText = fishText; W3fishText = fishText; W4fishText = fishText; W5fishText = fishText;
        // Because the yarn label is shared, it shows the count from whichever AddYarn method ran
        // last. For example, calling W1AddYarn while in Beach World shows W1Yarn, not W3Yarn.
        W1yarnText = yarnText; W2yarnText = yarnText; W3yarnText = yarnText; W4yarnText = yarnText; W5yarnText = yarnText; HyarnText = yarnText; ByarnText = yarnText;
        W1sparklyText = sparklyText; W2sparklyText = sparklyText; W3sparklyText = sparklyText; W4sparklyText = sparklyText; W5sparklyText = sparklyText; HsparklyText = sparklyText;

        // Instantly update the new scene's text to show the current save data!
        if (catText != null) catText.text = currentCat.ToString();
        if (coinText != null) coinText.text = currentCoin.ToString();
        if (creamText != null) creamText.text = currentCream.ToString();
        if (boneText != null) boneText.text = currentBone.ToString();
        if (chilliText != null) chilliText.text = currentChilli.ToString();
        if (algaeText != null) algaeText.text = currentAlgae.ToString();
        if (bowlText != null) bowlText.text = currentBowl.ToString();
        if (keyText != null) keyText.text = currentKey.ToString();
        if (eggText != null) eggText.text = currentEgg.ToString();

        // The scene name chooses which world's fish count to show. Fish has no fallback, so in any
        // scene not listed here the label keeps the text it was built with.
        if (fishText != null)
        {
            if (scene.name == "Forest World") fishText.text = W1Fish.ToString();
            else if (scene.name == "Snowy Replacement") fishText.text = W2Fish.ToString();
            else if (scene.name == "Beach World") fishText.text = W3Fish.ToString();
            else if (scene.name == "Scary World") fishText.text = W4Fish.ToString();
            else if (scene.name == "Fire World") fishText.text = W5Fish.ToString();
        }

        // Any scene not listed here, the hub included, shows HYarn.
        if (yarnText != null)
        {
            if (scene.name == "Forest World") yarnText.text = W1Yarn.ToString();
            else if (scene.name == "Snowy Replacement") yarnText.text = W2Yarn.ToString();
            else if (scene.name == "Beach World") yarnText.text = W3Yarn.ToString();
            else if (scene.name == "Scary World") yarnText.text = W4Yarn.ToString();
            else if (scene.name == "Fire World") yarnText.text = W5Yarn.ToString();
            else if (scene.name == "Boss World") yarnText.text = BYarn.ToString();
            else yarnText.text = HYarn.ToString();
        }

        // Sparkly has no boss branch, so Boss World and every other unlisted scene show HSparkly.
        if (sparklyText != null)
        {
            if (scene.name == "Forest World") sparklyText.text = W1Sparkly.ToString();
            else if (scene.name == "Snowy Replacement") sparklyText.text = W2Sparkly.ToString();
            else if (scene.name == "Beach World") sparklyText.text = W3Sparkly.ToString();
            else if (scene.name == "Scary World") sparklyText.text = W4Sparkly.ToString();
            else if (scene.name == "Fire World") sparklyText.text = W5Sparkly.ToString();
            else sparklyText.text = HSparkly.ToString();
        }
    }

    // Loads all saved progress
    private void LoadProgress()
    {
        // Every key defaults to 0 when it is missing, so a first run starts with all counts at
        // zero.
        W1Fish = PlayerPrefs.GetInt("W1Fish", 0);
        W2Fish = PlayerPrefs.GetInt("W2Fish", 0);
        W3Fish = PlayerPrefs.GetInt("W3Fish", 0);
        W4Fish = PlayerPrefs.GetInt("W4Fish", 0);
        W5Fish = PlayerPrefs.GetInt("W5Fish", 0);

        W1Yarn = PlayerPrefs.GetInt("W1Yarn", 0);
        W2Yarn = PlayerPrefs.GetInt("W2Yarn", 0);
        W3Yarn = PlayerPrefs.GetInt("W3Yarn", 0);
        W4Yarn = PlayerPrefs.GetInt("W4Yarn", 0);
        W5Yarn = PlayerPrefs.GetInt("W5Yarn", 0);

        HYarn = PlayerPrefs.GetInt("HYarn", 0);
        BYarn = PlayerPrefs.GetInt("BYarn", 0);

        currentCat = PlayerPrefs.GetInt("currentCat", 0);
        currentCoin = PlayerPrefs.GetInt("currentCoin", 0);
        currentCream = PlayerPrefs.GetInt("currentCream", 0);
        currentBone = PlayerPrefs.GetInt("currentBone", 0);
        currentChilli = PlayerPrefs.GetInt("currentChilli", 0);
        currentAlgae = PlayerPrefs.GetInt("currentAlgae", 0);
        currentBowl = PlayerPrefs.GetInt("currentBowl", 0);
        currentKey = PlayerPrefs.GetInt("currentKey", 0);

        Egg1 = PlayerPrefs.GetInt("Egg_SecretEgg1", 0);
        Egg2 = PlayerPrefs.GetInt("Egg_SecretEgg2", 0);
        Egg3 = PlayerPrefs.GetInt("Egg_SecretEgg7", 0);
        Egg4 = PlayerPrefs.GetInt("Egg_SecretEgg3", 0);
        Egg5 = PlayerPrefs.GetInt("Egg_SecretEgg4", 0);
        Egg6 = PlayerPrefs.GetInt("Egg_SecretEgg5", 0);
        Egg7 = PlayerPrefs.GetInt("Egg_SecretEgg6", 0);

        // The egg total is worked out from the flags rather than loaded. For example, Egg1=1 and
        // Egg4=1 give currentEgg=2.
        UpdateEggTotal();

        W1Sparkly = PlayerPrefs.GetInt("W1Sparkly", 0);
        W2Sparkly = PlayerPrefs.GetInt("W2Sparkly", 0);
        W3Sparkly = PlayerPrefs.GetInt("W3Sparkly", 0);
        W4Sparkly = PlayerPrefs.GetInt("W4Sparkly", 0);
        W5Sparkly = PlayerPrefs.GetInt("W5Sparkly", 0);
        HSparkly = PlayerPrefs.GetInt("HSparkly", 0);

        currentSecret1 = PlayerPrefs.GetInt("currentSecret1", 0);
        currentSecret2 = PlayerPrefs.GetInt("currentSecret2", 0);
        currentSecret3 = PlayerPrefs.GetInt("currentSecret3", 0);
        currentSecret4 = PlayerPrefs.GetInt("currentSecret4", 0);
        currentSecret5 = PlayerPrefs.GetInt("currentSecret5", 0);

        // Load Hub Pickups
        hubs2pickedup = PlayerPrefs.GetInt("hubs2pickedup", 0);
        hubs3pickedup = PlayerPrefs.GetInt("hubs3pickedup", 0);
        hubs4pickedup = PlayerPrefs.GetInt("hubs4pickedup", 0);
        hubs5pickedup = PlayerPrefs.GetInt("hubs5pickedup", 0);
        hubs6pickedup = PlayerPrefs.GetInt("hubs6pickedup", 0);

        // Load Hub Powers
        hubsbowlpickedup = PlayerPrefs.GetInt("hubsbowlpickedup", 0);
        hubsjumppickedup = PlayerPrefs.GetInt("hubsjumppickedup", 0);

        // Squasher Abilities
        AbletoRun = PlayerPrefs.GetInt("AbletoRun", 0);
        AbletoBellyFlop = PlayerPrefs.GetInt("AbletoBellyFlop", 0);

        // These two flags are reset on every start and are not read from saved data.
        inCar = 0;
        onBoat = 0;
    }

    /// <summary>
    /// The totals are recomputed every frame and never saved. For example, W1Fish=3 and W3Fish=2
    /// give TFish=5.
    /// </summary>
    void Update()
    {
        TFish = W1Fish + W2Fish + W3Fish + W4Fish + W5Fish;
        TYarn = W1Yarn + W2Yarn + W3Yarn + W4Yarn + W5Yarn + HYarn + BYarn;
        TSparkly = W1Sparkly + W2Sparkly + W3Sparkly + W4Sparkly + W5Sparkly + HSparkly;
        // This also rewrites the egg label every frame whenever one is bound.
        UpdateEggTotal();
    }

    // --- FISH ---
    public void W1AddFish(int amount)
    {
        // There is no bound check here, so a negative amount lowers the count.
        W1Fish += amount;
        // SaveInt writes the value and flushes PlayerPrefs on every call, so a pickup is kept even
        // if the game closes right after it.
        SaveInt("W1Fish", W1Fish);
        if (W1fishText != null) W1fishText.text = W1Fish.ToString();
    }
    public void W2AddFish(int amount)
    {
        W2Fish += amount;
        SaveInt("W2Fish", W2Fish);
        if (W2fishText != null) W2fishText.text = W2Fish.ToString();
    }
    public void W3AddFish(int amount)
    {
        W3Fish += amount;
        SaveInt("W3Fish", W3Fish);
        if (W3fishText != null) W3fishText.text = W3Fish.ToString();
    }
    public void W4AddFish(int amount)
    {
        W4Fish += amount;
        SaveInt("W4Fish", W4Fish);
        if (W4fishText != null) W4fishText.text = W4Fish.ToString();
    }
    public void W5AddFish(int amount)
    {
        W5Fish += amount;
        SaveInt("W5Fish", W5Fish);
        if (W5fishText != null) W5fishText.text = W5Fish.ToString();
    }

    public void W1AddYarn(int amount)
    {
        W1Yarn += amount;
        SaveInt("W1Yarn", W1Yarn);
        if (W1yarnText != null) W1yarnText.text = W1Yarn.ToString();
    }
    public void W2AddYarn(int amount)
    {
        W2Yarn += amount;
        SaveInt("W2Yarn", W2Yarn);
        if (W2yarnText != null) W2yarnText.text = W2Yarn.ToString();
    }
    public void W3AddYarn(int amount)
    {
        W3Yarn += amount;
        SaveInt("W3Yarn", W3Yarn);
        if (W3yarnText != null) W3yarnText.text = W3Yarn.ToString();
    }
    public void W4AddYarn(int amount)
    {
        W4Yarn += amount;
        SaveInt("W4Yarn", W4Yarn);
        if (W4yarnText != null) W4yarnText.text = W4Yarn.ToString();
    }
    public void W5AddYarn(int amount)
    {
        W5Yarn += amount;
        SaveInt("W5Yarn", W5Yarn);
        if (W5yarnText != null) W5yarnText.text = W5Yarn.ToString();
    }
    /// <summary>
    /// HYarn and BYarn write to the same shared yarn label that the world yarn methods use.
    /// </summary>
    public void HAddYarn(int amount)
    {
        HYarn += amount;
        SaveInt("HYarn", HYarn);
        if (HyarnText != null) HyarnText.text = HYarn.ToString();
    }
    public void BAddYarn(int amount)
    {
        BYarn += amount;
        SaveInt("BYarn", BYarn);
        if (ByarnText != null) ByarnText.text = BYarn.ToString();
    }

    /// <summary>
    /// The global counters follow the same pattern: add the amount, save the new value, then
    /// refresh the label if the scene has one.
    /// </summary>
    public void AddCat(int amount)
    {
        currentCat += amount;
        SaveInt("currentCat", currentCat);
        if (catText != null) catText.text = currentCat.ToString();
    }

    public void AddCoin(int amount)
    {
        currentCoin += amount;
        SaveInt("currentCoin", currentCoin);
        if (coinText != null) coinText.text = currentCoin.ToString();
    }

    public void AddCream(int amount)
    {
        currentCream += amount;
        SaveInt("currentCream", currentCream);
        if (creamText != null) creamText.text = currentCream.ToString();
    }

    public void AddBone(int amount)
    {
        currentBone += amount;
        SaveInt("currentBone", currentBone);
        if (boneText != null) boneText.text = currentBone.ToString();
    }

    public void AddChilli(int amount)
    {
        currentChilli += amount;
        SaveInt("currentChilli", currentChilli);
        if (chilliText != null) chilliText.text = currentChilli.ToString();
    }

    public void AddAlgae(int amount)
    {
        currentAlgae += amount;
        SaveInt("currentAlgae", currentAlgae);
        if (algaeText != null) algaeText.text = currentAlgae.ToString();
    }

    public void AddBowl(int amount)
    {
        currentBowl += amount;
        SaveInt("currentBowl", currentBowl);
        if (bowlText != null) bowlText.text = currentBowl.ToString();
    }

    public void AddKey(int amount)
    {
        currentKey += amount;
        SaveInt("currentKey", currentKey);
        if (keyText != null) keyText.text = currentKey.ToString();
    }

    public void CollectEgg(string eggID)
    {
        // An egg whose key is already 1 returns here, so picking the same egg up again never
        // counts it twice.
        if (PlayerPrefs.GetInt(eggID, 0) == 1) return;
        // The key is set before the switch. An unknown ID is therefore still saved as 1, but no
        // egg flag changes.
        PlayerPrefs.SetInt(eggID, 1);
        switch (eggID)
        {
            case "Egg_SecretEgg1": Egg1 = 1; break;
            case "Egg_SecretEgg2": Egg2 = 1; break;
            // The key Egg_SecretEgg7 feeds Egg3, which matches the mapping used in LoadProgress.
            case "Egg_SecretEgg7": Egg3 = 1; break;
            case "Egg_SecretEgg3": Egg4 = 1; break;
            case "Egg_SecretEgg4": Egg5 = 1; break;
            case "Egg_SecretEgg5": Egg6 = 1; break;
            case "Egg_SecretEgg6": Egg7 = 1; break;
            default: Debug.LogWarning("GameManager: Unknown egg ID: " + eggID); break;
        }
        PlayerPrefs.Save();
        UpdateEggTotal();
    }

    /// <summary>
    /// Each flag is expected to be 0 or 1, so the total counts collected eggs and is at most 7.
    /// </summary>
    private void UpdateEggTotal()
    {
        currentEgg = Egg1 + Egg2 + Egg3 + Egg4 + Egg5 + Egg6 + Egg7;
        if (eggText != null) eggText.text = currentEgg.ToString();
    }

    /// <summary>
    /// Each world's sparkly method writes to the shared "Sparkly Text" label.
    /// </summary>
    public void W1AddSparkly(int amount)
    {
        W1Sparkly += amount;
        SaveInt("W1Sparkly", W1Sparkly);
        if (W1sparklyText != null) W1sparklyText.text = W1Sparkly.ToString();
    }
    public void W2AddSparkly(int amount)
    {
        W2Sparkly += amount;
        SaveInt("W2Sparkly", W2Sparkly);
        if (W2sparklyText != null) W2sparklyText.text = W2Sparkly.ToString();
    }
    public void W3AddSparkly(int amount)
    {
        W3Sparkly += amount;
        SaveInt("W3Sparkly", W3Sparkly);
        if (W3sparklyText != null) W3sparklyText.text = W3Sparkly.ToString();
    }
    public void W4AddSparkly(int amount)
    {
        W4Sparkly += amount;
        SaveInt("W4Sparkly", W4Sparkly);
        if (W4sparklyText != null) W4sparklyText.text = W4Sparkly.ToString();
    }
    public void W5AddSparkly(int amount)
    {
        W5Sparkly += amount;
        SaveInt("W5Sparkly", W5Sparkly);
        if (W5sparklyText != null) W5sparklyText.text = W5Sparkly.ToString();
    }
    public void HAddSparkly(int amount)
    {
        HSparkly += amount;
        SaveInt("HSparkly", HSparkly);
        if (HsparklyText != null) HsparklyText.text = HSparkly.ToString();
    }

    // --- INDEPENDENT SECRET COUNTERS ---
    public void AddSecret1(int amount) { currentSecret1 += amount; SaveInt("currentSecret1", currentSecret1); }
    /// <summary>
    /// The secret and hub pickup counters save their values but update no label.
    /// </summary>
    public void AddSecret2(int amount) { currentSecret2 += amount; SaveInt("currentSecret2", currentSecret2); }
    public void AddSecret3(int amount) { currentSecret3 += amount; SaveInt("currentSecret3", currentSecret3); }
    public void AddSecret4(int amount) { currentSecret4 += amount; SaveInt("currentSecret4", currentSecret4); }
    public void AddSecret5(int amount) { currentSecret5 += amount; SaveInt("currentSecret5", currentSecret5); }

    // --- HUB PICKUP METHODS ---
    public void AddHubSecret2(int amount) { hubs2pickedup += amount; SaveInt("hubs2pickedup", hubs2pickedup); }
    public void AddHubSecret3(int amount) { hubs3pickedup += amount; SaveInt("hubs3pickedup", hubs3pickedup); }
    public void AddHubSecret4(int amount) { hubs4pickedup += amount; SaveInt("hubs4pickedup", hubs4pickedup); }
    public void AddHubSecret5(int amount) { hubs5pickedup += amount; SaveInt("hubs5pickedup", hubs5pickedup); }
    public void AddHubSecret6(int amount) { hubs6pickedup += amount; SaveInt("hubs6pickedup", hubs6pickedup); }

    /// <summary>
    /// These are set only in memory and are lost when the game restarts.
    /// </summary>
    public void OnBoat() { onBoat = 1; }
    public void InCar() { inCar = 1; }

    // --- HELPER METHOD ---
    private void SaveInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        // Save is called on every write, not in batches.
        PlayerPrefs.Save();
    }
}
