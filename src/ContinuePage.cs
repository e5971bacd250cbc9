/*
 * Shows a continue dialog with the continue cost, the current money and the money left after
 * paying, and sets the game state to continue page, game over or gameplay depending on the
 * player's choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinuePage : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the last instance to wake overwrites it.
    /// </summary>
    public static ContinuePage instance;

    public GameObject continuePage;

    Animator continuePageAnim;
    public Text nowMoney;
    public Text leftMoney;
    public Text CT_PayText;

    int continuePay;
	void Awake()
	{
       instance = this;
        continuePageAnim = continuePage.GetComponent<Animator>();
    }
    void Start()
    {
        continuePageAnim = continuePage.GetComponent<Animator>();
    }
    public void SetMoneyText()
    {
        CT_PayText.text = string.Format("{0:n0}", MoneyManager.instance.ContinueCost);
        nowMoney.text = string.Format("{0:n0}",MoneyManager.instance.money);
        // The result can be negative: with 1,000 money and a cost of 1,500 it shows -500.
        leftMoney.text = string.Format("{0:n0}",MoneyManager.instance.money - MoneyManager.instance.ContinueCost);
    }
    public void OpenCTPage()
    {
        continuePage.SetActive(true);
        continuePageAnim.Play("CollectionPage_On");
        SetMoneyText();
        GameStateManager.instance.nowGameState = GameStateManager.GamseState.ContinuePage;
        SoundManager.instance.PlaySelectSound();
    }

    public void CloseCTPage()
    {
        continuePageAnim.Play("CollectionPage_Off");
        // Only the off animation plays here; the page object stays active.
        GameStateManager.instance.nowGameState = GameStateManager.GamseState.gameOver;
        SoundManager.instance.PlaySelectSound();
    }

    public void Yes()
    {
        // Continuing returns the state to gamePage rather than gameOver.
        GameMaster.instance.ContinueGame(false);
        continuePageAnim.Play("CollectionPage_Off");
        GameStateManager.instance.nowGameState = GameStateManager.GamseState.gamePage;
    }
    public void No()
    {
        CloseCTPage();
    }
}
