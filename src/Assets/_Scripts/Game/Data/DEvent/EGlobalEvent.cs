/*
 * Declares seven void delegate types for product, restore and transaction callbacks: two take no
 * arguments and five take one string.
 */
using UnityEngine;

public delegate void HProductsLoadedEventHandler();

public delegate void HRestoreCompletedEventHandler();

public delegate void HRestoreFailedEventHandler(string errorMessage);

public delegate void HTransactionCancelledEventHandler(string productIdentifier);

public delegate void HTransactionFailedEventHandler(string errorMessage);

public delegate void HTransactionPurchasedEventHandler(string identifier);

public delegate void HTransactionRestoredEventHandler(string productIdentifier);
