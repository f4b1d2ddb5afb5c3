/*
 * Pages a list of transforms, showing PageSize of them at a time and enabling the Next and Prev
 * buttons as the list allows. Start can run a UnitDeploymentFilter and then collect children whose
 * UnitEntryUI is not Disabled. AssignElements replaces the list, and every change of list or page
 * goes through Refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

public class ScrollableGrid : MonoBehaviour
{

    public int PageSize = 10;

    public bool AutoAssignChildren = false;

    public int CurrentPage { get; private set; }
    public Button NextButton;
    public Button PrevButton;

    private List<Transform> _elements = new List<Transform>();

    private void Start()
    {
        // Runs before the children are collected, so the collection below sees whatever the filter
        // changed.
        var unitDeploymentFilter = GetComponent<UnitDeploymentFilter>();
        if (unitDeploymentFilter)
        {
            unitDeploymentFilter.Filter();
        }

        if (AutoAssignChildren)
        {
            List<Transform> elements = new List<Transform>();
            Helper.EnumerateChildren(transform, x =>
            {
                UnitEntryUI unitEntryUi = x.GetComponent<UnitEntryUI>();
                if (unitEntryUi != null && !unitEntryUi.Disabled)
                {
                    elements.Add(x);
                }
            });
            AssignElements(elements);
        }
    }

    public void AssignElements([NotNull] List<Transform> elements)
    {
        if (elements == null) throw new ArgumentNullException("elements");
        _elements = elements;
        Refresh();
    }

    public void ScrollToNext()
    {
        if (CanScrollToNext())
        {
            ++CurrentPage;
            Refresh();
        }
    }

    public void ScrollToPrev()
    {
        if (CanScrollToPrev())
        {
            --CurrentPage;
            Refresh();
        }
    }

    public bool CanScrollToNext()
    {
        // True if the next page would hold at least one element. With PageSize 10 and 25 elements,
        // page 1 checks items 20–29 and finds 20–24, while page 2 checks from 30 and finds none.
        return _elements
            .Skip(PageSize*(CurrentPage + 1))
            .Take(PageSize)
            .Any();
    }

    public bool CanScrollToPrev()
    {
        return CurrentPage > 0;
    }

    public void Refresh()
    {
        // All elements are hidden first and only the current page's slice is shown again, so
        // nothing from the previous page stays visible.
        _elements.ForEach(x => x.gameObject.SetActive(false));

        _elements
            .Skip(PageSize*CurrentPage)
            .Take(PageSize)
            .ToList()
            .ForEach(x => x.gameObject.SetActive(true));


        var nextInteractable = CanScrollToNext();
        var prevInteractable = CanScrollToPrev();

        if (NextButton)
        {
            NextButton.interactable = nextInteractable;
        }

        if (PrevButton)
        {
            PrevButton.interactable = prevInteractable;
        }

        // Both buttons are hidden only when everything fits on one page; otherwise both are shown,
        // and the one that cannot be used is just not interactable.
        bool showButtons = nextInteractable || prevInteractable;

        if (NextButton)
        {
            NextButton.gameObject.SetActive(showButtons);
        }

        if (PrevButton)
        {
            PrevButton.gameObject.SetActive(showButtons);
        }
    }
}
