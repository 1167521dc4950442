/*
 * Rates a password as the user types. Each change clears the three hint lines, then checkPassword
 * scores length, digits, mixed case and special characters to set a strength label and hints.
 * checkPasswordStrength shows an estimated cracking time of 2^(8 × length − 56) seconds, scaled
 * into a readable unit. The button empties the box and the time text and refocuses the box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Text.RegularExpressions;

namespace PasswordChecker
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();
        }

        private void myPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            string inputText = myPasswordBox.Password;
            // The hints are cleared first because checkPassword writes only the lines for failed
            // rules, so hints from the previous input would otherwise remain.
            textBlockFel.Text = "";
            textBlockFelTva.Text = "";
            textBlockFelTre.Text = "";

            checkPassword(inputText);
            checkPasswordStrength(inputText);
        }

        private void checkPassword(string inputText)
        {
            try
            {
                // counter is the score that picks the label. count is the hint slot, from 1 to 3,
                // that the next missing-rule message fills, so messages stack from the top line
                // without gaps.
                int counter = 0;
                int count = 1;
                // Length gives the base points: 1 for 1 to 11 characters and 2 for 12 or more,
                // while an empty string starts at 0.
                if (inputText.Length < 8 && inputText.Length >= 1)
                    counter = 1;
                if (inputText.Length >= 8)
                    counter++;
                if (inputText.Length >= 12)
                    counter++;
                if (Regex.IsMatch(inputText, @"\d+"))
                {
                    counter++;
                }
                else
                {
                    count++;
                    textBlockFel.Text = "You should use numbers in your password, aswell";
                }
                if (Regex.IsMatch(inputText, @"[a-z]") && Regex.IsMatch(inputText, @"[A-Z]"))
                {
                    counter++;
                }
                else
                {
                    if (count == 1)
                    {
                        count++;
                        textBlockFel.Text = "You should use both upper and lower case";
                    }
                    else
                    {
                        count++;
                        textBlockFelTva.Text = "You should use both upper and lower case";
                    }
                }
                if (Regex.IsMatch(inputText, @"[!@#\$%\^&\*\?_~\-\(\);\.\+:]+"))
                {
                    counter++;
                }
                else
                {
                    // count is 1, 2 or 3 here, depending on how many earlier rules failed, so
                    // exactly one line gets this message.
                    if (count == 1)
                        textBlockFel.Text = "Use special characters as well";
                    else if (count == 2)
                        textBlockFelTva.Text = "Use special characters as well";
                    else if (count == 3)
                        textBlockFelTre.Text = "Use special characters as well";
                }
                // More than 16 characters overrides every other rule; for example, 17 lowercase
                // letters score 5 even with no digit or capital.
                if (inputText.Length > 16)
                {
                    counter = 5;
                }

                // Example: "Password1!" scores 1 for length 10, plus 1 each for the digit, mixed
                // case and special character, giving 4 (Strong). An empty box stays at 0 and shows
                // Invalid input, with all three hints filled.
                if (counter == 1)
                {
                    myTextBlock.Text = "Very Weak Password!";
                }
                else if (counter == 2)
                {
                    myTextBlock.Text = "Weak Password";
                }
                else if (counter == 3)
                {
                    myTextBlock.Text = "Medium Strong Password";
                }
                else if (counter == 4)
                {
                    myTextBlock.Text = "Strong Password";
                }
                else if (counter == 5)
                {
                    myTextBlock.Text = "Very Strong Password!";
                }
                else
                {
                    myTextBlock.Text = "Invalid input";
                }
            }
            catch (Exception exp)
            {
                myTextBlock.Text = "Invalid input";
            }
        }

        private void myButton_Click(object sender, RoutedEventArgs e)
        {
            myPasswordBox.Password = "";
            crackedInTimeTextBlock.Text = "";
            // Returning focus lets the user type the next password straight away, as on page load.
            myPasswordBox.Focus();
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            myPasswordBox.Focus();
        }

        private void checkPasswordStrength(string inputText)
        {
            try
            {
                string timeUnit;

                // Each character adds 8 to the exponent, so 7 characters give exactly 1 second and
                // each extra character multiplies the time by 256.
                int pNumbOfPossibilities = inputText.Length * 8;

                pNumbOfPossibilities -= 56;
                double pResult = Math.Pow(2, pNumbOfPossibilities);
                // Lengths 5 and 6 give fractions of a second, shown in milliseconds; for example,
                // 6 characters give 2^-8 × 1000 ≈ 3.9.
                if (inputText.Length > 4 && inputText.Length < 7)
                {
                    pResult = pResult * 1000;
                    pResult = Math.Round(pResult, 1);
                    timeUnit = "milliseconds";
                }
                else if (inputText.Length == 7)
                {
                    pResult = 1;
                    timeUnit = "second";
                }
                else
                {
                    // Each level divides by the next unit (60, 60, 24, 30-day months, 12 months)
                    // only while the value reaches that size. Example: 10 characters give 2^24 s,
                    // which is 279620.3 min, then 4660.3 h, then 194.2 days, shown as 6.5 months.
                    pResult = pResult / 60;
                    if (pResult >= 60)
                    {
                        pResult = pResult / 60;
                        if (pResult >= 24)
                        {
                            pResult = pResult / 24;
                            if (pResult >= 30)
                            {
                                pResult = pResult / 30;
                                if (pResult >= 12)
                                {
                                    pResult = pResult / 12;
                                    pResult = Math.Round(pResult, 1);
                                    timeUnit = "years";
                                }
                                else
                                {
                                    pResult = Math.Round(pResult, 1);
                                    timeUnit = "months";
                                }
                            }
                            else
                            {
                                pResult = Math.Round(pResult, 1);
                                timeUnit = "days";
                            }
                        }
                        else
                        {
                            pResult = Math.Round(pResult, 1);
                            timeUnit = "hours";
                        }
                    }
                    else //minutes
                    {
                        pResult = Math.Round(pResult, 1);
                        timeUnit = "minutes";
                    }
                }
                // For 4 or fewer characters the else branch above still runs, but its value is
                // dropped and only this word is shown.
                if (inputText.Length <= 4)
                {
                    timeUnit = "instantaneously";
                }
                if(inputText.Length > 4)
                    crackedInTimeTextBlock.Text = pResult.ToString() + " " + timeUnit;
                else
                    crackedInTimeTextBlock.Text = timeUnit;
            }
            catch(Exception exp)
                    {
                        crackedInTimeTextBlock.Text = "invalid input";
                    }
        }
    }
}
