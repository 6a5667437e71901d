REPLACE INTO Users VALUES (9001, 'anna', 'anna1', '', 1, 1), (9002, 'bert', 'bert1', '', 1, 0),
  (9003, 'adam', '', 'AD', 1, 0), (9004, 'nils', '', 'NDS', 0, 1), (9005, 'xavier', 'x', 'X', 1, 0);
REPLACE INTO InfoItems VALUES (9001, 'info', 'Zebradagen', 'Kontoret stängt.', '2026-12-01'),
  (9002, 'faq', 'Hur byter jag lösenord?', 'Se zebramanualen.', '2026-12-02'),
  (9003, 'kb', 'Skrivarfel', 'Starta om skrivaren.', '2026-12-03');
