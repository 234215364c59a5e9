/*
 * Gives IWebDriver the FindElementByClassName and FindElementByTagName calls as extension methods.
 * Each forwards to FindElement with By.ClassName or By.TagName, so it throws as FindElement does
 * when nothing matches.
 */
using OpenQA.Selenium;

namespace HpEdge
{
    /// <summary>
    /// Selenium 4 不再提供 FindElementByClassName / FindElementByTagName，这里以 FindElement(By) 提供
    /// </summary>
    internal static class WebDriverExtensions
    {
        public static IWebElement FindElementByClassName(this IWebDriver driver, string className)
        {
            return driver.FindElement(By.ClassName(className));
        }

        public static IWebElement FindElementByTagName(this IWebDriver driver, string tagName)
        {
            return driver.FindElement(By.TagName(tagName));
        }
    }
}
