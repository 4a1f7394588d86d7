/*
 * Collects a six-digit password on a keypad in two rounds, entry then confirmation, and stores it
 * in Preferences only when both rounds match. currentState selects the round. SetUIStatus runs
 * after each finish press and prepares the page for that round. Entering round 1 copies the typed
 * digits into password before clearing the box, while returning to round 0 wipes both.
 */
using Keeper.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using System;

namespace Keeper.Views;

public partial class SetPasswordView : ContentPage
{
    int currentState = 0;    // 当前状态：0设置  1确认
    string password = "";

    public SetPasswordView()
    {
        InitializeComponent();

        if (GlobalParamViewModel.ExistPassword)
        {
            Title = "设置新密码";
        }
        else
        {
            Title = "设置密码";
        }

        SetUIStatus();
    }

    void OnSelectNumber(object sender, EventArgs e)
    {
        var number = ((Button)sender).Text;
        // Caps input at six digits, so extra presses are ignored.
        if (passwordEntry.Text.Length < 6)
            passwordEntry.Text += number;
    }

    void OnDelete(object sender, EventArgs e)
    {
        // Deleting from an empty box does nothing.
        if (passwordEntry.Text.Length >= 1)
            passwordEntry.Text = passwordEntry.Text.Substring(0, passwordEntry.Text.Length - 1);
    }

    async void OnFinishEnter(object sender, EventArgs e)
    {
        if (currentState == 0)
        {
            if (passwordEntry.Text.Length != 6)
            {
                await Shell.Current.CurrentPage.DisplayAlert("", "请输入六位密码。", "确认");
                currentState = 0;
            }
            else
            {
                // Only the state changes here, and SetUIStatus below captures the digits. For
                // example, typing 123456 leaves password as "123456" and an empty box for the
                // confirmation.
                currentState = 1;
            }
        }
        else if (currentState == 1)
        {
            if (passwordEntry.Text == password)
            {
                Preferences.Default.Set(GlobalParamViewModel.PasswordKey, password);
                await Shell.Current.CurrentPage.DisplayAlert("", "密码设置成功。", "确认");
                await Shell.Current.GoToAsync("..");
            }
            else
            {
                await Shell.Current.CurrentPage.DisplayAlert("", "密码不匹配，请重新输入。", "确认");
                // A mismatch restarts from the first round rather than letting the user retry only
                // the confirmation.
                currentState = 0;
            }
        }

        SetUIStatus();
    }

    void SetUIStatus()
    {
        if (currentState == 0)  // 设置
        {
            password = "";
            passwordEntry.Text = "";
            tipLabel.Text = "请输入六位密码";
        }
        else if (currentState == 1)  // 确认
        {
            password = passwordEntry.Text;
            passwordEntry.Text = "";
            tipLabel.Text = "确认你的密码";
        }
    }
}
