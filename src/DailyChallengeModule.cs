/*
 * Runs a daily word challenge. It picks a word from a list loaded from Resources, saves the word,
 * the challenge start time and the collected-letter count, and spawns the word's next letter when
 * rooms are entered. Awake loads the saved state before checking whether the challenge has
 * expired, so that check compares the saved date. Each collected letter raises the count.
 * Finishing the word pays a coin reward, scaled by the day streak in "dc_cumulative", and then
 * raises that streak. prevDestroyed lets only one letter be queued until OldLetterRemoved or
 * ExitGame is handled.
 */
using System;
using System.Linq;
using UnityEngine;

public class DailyChallengeModule : AbstractModule
{
    /// <summary>
    /// 0 - challenge word
    /// 1 - reward
    /// </summary>
    public static event Action<string, int> wordCompletedEvent;

    /// <summary>
    /// letters that have already been collected
    /// </summary>
    public static event Action<string> letterCollectedEvent;

    /// <summary>
    /// 0 - challenge word
    /// 1 - collected letter count
    /// </summary>
    public static event Action<string,int> buildStringEvent;

    /// <summary>
    /// 0 - challenge word
    /// </summary>
    public static event Action<string> newWordAvailableEvent;

    private string path = "DailyChallenges/"; // Resources path
    private string containerName = "DailyChallengeStringData";

    public static readonly int[] prices =
    {
    	100, 200, 300, 400, 500
    };

    private string currentWord;

    private DateTime currentChallenge;
    private int collectedLetterCount;
    private TimeSpan challengeLength;
    private int indexValue;

    bool prevDestroyed = true;

    public override void Awake()
    {
        challengeLength = TimeSpan.FromDays(1);

        indexValue = SaveManager.loadValueInt("dc_rand");

        // A saved 0 is treated as unset. The index then starts at a random offset from 1 to 99,
        // since the int Range excludes its upper bound.
        if( indexValue == 0 )
        {
            indexValue = UnityEngine.Random.Range(1, 100);

            SaveManager.saveValue("dc_rand", indexValue);
        }

        // The saved date, count and word must be loaded before checkIfNeededNew, which reads all
        // three.
        loadSavedChallengeDate();
        loadLetterCount();
        loadSavedChallengeWord();

        checkIfNeededNew();

        LetterSpawnInstruction.cacheLetterPrefab();
        Room.roomEnteredEvent += onRoomChanged;

        base.Awake();
    }

    private void checkIfNeededNew()
    {
        if (!isCurrentChallengeValid())
        {
            // The streak resets if the expired challenge was not completed, or if more than one
            // full length passed after it ended. Example: a challenge starts at midnight, so it
            // ends at the next midnight; checking 25 hours later resets, but checking 10 hours
            // later after completion keeps the streak.
            if (!isCompleted() || DateTime.Now - (currentChallenge + challengeLength) > challengeLength)
            {
                SaveManager.saveValue("dc_cumulative", 0); //reset combo if > 1 day
            }
            createDailyChallenge();
        }
    }

    public int getRewardToday()
    {
        int daysInARow = getDaysInRow();
        // The streak indexes the price table, capped at its last entry. A streak of 0 pays 100,
        // and a streak of 7 is clamped to 4 and pays 500.
        daysInARow = Mathf.Clamp(daysInARow, 0, prices.Length - 1);
        return prices[daysInARow];
    }

    public override void handleEvent(PEventObject thisEvent)
    {
        switch (thisEvent.m_event)
        {
            case PEvent.LetterCollected:
                // Pickups after the word is finished are ignored, so the count does not grow past
                // the word length here.
                if (!isCompleted())
                    letterCollected();
                break;

            case PEvent.OldLetterRemoved:
                prevDestroyed = true;
                break;

            case PEvent.EnterMenu:
                checkIfNeededNew();
                break;

            case PEvent.EnterGame:
                checkIfNeededNew();
                if (buildStringEvent != null)
                    buildStringEvent(currentWord, collectedLetterCount);
                break;

            case PEvent.ExitGame:
                prevDestroyed = true;
                break;
        }
    }

    public string timeLeft()
    {
        return NotificationTextParser.parseTimeLeftFull(challengeLeft());
    }

    private void loadSavedChallengeWord()
    {
        currentWord = SaveManager.loadValueString("dc_word", false);
        // Any '!' characters are stripped from the stored word before use.
        if (!string.IsNullOrEmpty(currentWord))
            if (currentWord.Contains("!"))
                currentWord = currentWord.Replace("!", string.Empty);
    }

    private void loadSavedChallengeDate()
    {
        // A tick count of 0 gives the earliest DateTime, which makes the challenge read as
        // expired.
        currentChallenge = new DateTime(SaveManager.loadValueLong("daily_date"));
    }

    private void loadLetterCount()
    {
        collectedLetterCount = SaveManager.loadValueInt("daily_collected");
    }

    private void saveCurrentChallengeDate(DateTime _date)
    {
        SaveManager.saveValue("daily_date", _date.Ticks);
    }

    private void saveCurrentLetterCount()
    {
        SaveManager.saveValue("daily_collected", collectedLetterCount);
    }

    private bool isCurrentChallengeValid()
    {
        return currentChallenge + challengeLength > DateTime.Now;
    }

    private void createDailyChallenge()
    {
        DateTime now;
        now = DateTime.Now;

        int hourReset = 0;
        int minuteReset = 0;
        // With the one-day length set in Awake, Days is 1, so the new challenge starts at today's
        // midnight. Shorter lengths align it to the current hour or minute instead.
        if (challengeLength.Days == 0)
        {
            hourReset = now.Hour;

            if (challengeLength.Hours == 0)
            {
                minuteReset = now.Minute;
            }
        }

        DailyChallengeStringContainer container = Resources.Load<DailyChallengeStringContainer>(path + containerName);

        // The index is advanced and saved before it is used, so each new challenge takes the next
        // word. The modulo wraps it: index 100 over 5 words gives word 0.
        indexValue++;

        SaveManager.saveValue("dc_rand", indexValue); //save next one now

        string word = container.challenges[ indexValue % container.challenges.Length ];

        currentWord = word.ToUpperInvariant();

        SaveManager.saveValue("dc_word", currentWord, false);

        DateTime date = new DateTime(now.Year, now.Month, now.Day, hourReset, minuteReset, 0);
        collectedLetterCount = 0;
        currentChallenge = date;
        saveCurrentChallengeDate(currentChallenge);
        saveCurrentLetterCount();

        if (newWordAvailableEvent != null)
            newWordAvailableEvent(currentWord);
    }

    private void letterCollected()
    {
        // The count is raised before the bounds check. A null word or a count past its length
        // returns without saving or dispatching, but keeps the raised count in memory.
        collectedLetterCount++;

        if (currentWord == null || currentWord.Length < collectedLetterCount)
        {
            return;
        }

        dispatchLetterCollected();
        saveCurrentLetterCount();

        // The reward is computed before the streak is raised. With a streak of 0 the player gets
        // 100, and the streak becomes 1.
        if (isCompleted())
        {
            dispatchDailyChallengeComplete();
            SaveManager.addToValue("dc_cumulative", 1);
        }
    }

    public string getUnCompletedLetters()
    {
        if (currentWord != null && collectedLetterCount < currentWord.Length)
        {
            return currentWord.Substring(collectedLetterCount);
        }
        else
        {
            return string.Empty;
        }
    }

    public string getCompletedLetters()
    {
        if (currentWord != null && collectedLetterCount <= currentWord.Length)
        {
            return currentWord.Substring(0, collectedLetterCount);
        }
        else
        {
            return string.Empty;
        }
    }

    public int getDaysInRow()
    {
        return SaveManager.loadValueInt("dc_cumulative");
    }

    private void dispatchDailyChallengeComplete()
    {
        int reward = getRewardToday();
        Lantalin.dispatchEvent(new CoinPEventObject(PEvent.CoinsReceived, reward, false, false));

        if (wordCompletedEvent != null)
            wordCompletedEvent(currentWord, reward);
    }

    private void dispatchLetterCollected()
    {
        if (letterCollectedEvent != null)
            letterCollectedEvent(getCompletedLetters());
    }

    public bool isCompleted()
    {
        // A null or empty word counts as completed, so no letters spawn and pickups are ignored.
        if (string.IsNullOrEmpty(currentWord))
            return true;

        return currentWord.Length <= collectedLetterCount;
    }

    private TimeSpan challengeLeft()
    {
        // Asking for the remaining time can roll over to a new challenge and fire
        // newWordAvailableEvent.
        checkIfNeededNew();

        DateTime challengeEnd = currentChallenge + challengeLength;
        return challengeEnd - DateTime.Now;
    }

    public override void OnDestroy()
    {
        // The room event is static, so the handler is removed here.
        Room.roomEnteredEvent -= onRoomChanged;

        base.OnDestroy();
    }

    #region Letter Spawning
    private string getNextLetter()
    {
        // This needs collectedLetterCount below the word length. onRoomChanged ensures this
        // through its isCompleted check.
        return currentWord.Substring(collectedLetterCount, 1);
    }

    private void onRoomChanged(int _room)
    {
        if (isCurrentChallengeValid())
        {
            // Letters spawn only in rooms above 1. prevDestroyed stays false until the previous
            // letter is reported removed or the game exits.
            if (_room > 1 && !isCompleted() && prevDestroyed)
            {
                prevDestroyed = false;
                SpawnQueue.push(new LetterSpawnInstruction(getNextLetter()));
            }
        }
    }
    #endregion //Letter Spawning
}
