/*
 * Three language choices: English, Hindi and gibberish.
 */
using UnityEngine;
using TeldaLio;
using Mono.Data.Sqlite;

public enum Language { ENGLISH, HINDI, GIBBERISH }
